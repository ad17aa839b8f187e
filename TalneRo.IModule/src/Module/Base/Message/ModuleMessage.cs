/*
 * Carries a message addressed to a module by ID, with an optional content payload and a
 * wait-cursor flag. The richer constructors chain to the ID constructor, so each one sets only its
 * own extra field.
 */
using System;

namespace TalneRo.Module.Base.Message
{
    /// <summary>
    /// This is the message object that is used to send messages to modules.
    /// </summary>
    public class ModuleMessage
    {

        #region Attribute member

        public string ModuleID { get; set; }

        public object Content { get; set; }

        public bool WaitCursor { get; set; }


        #endregion

      
        #region [1] Constructer
        public ModuleMessage()
        { }

        public ModuleMessage(string moduleID)
        {
            ModuleID = moduleID;
        }

        public ModuleMessage(string moduleID, bool waitCursor)
            : this(moduleID)
        {
            WaitCursor = waitCursor;
        }

        /// <summary>
        /// WaitCursor keeps its default of false here.
        /// </summary>
        public ModuleMessage(string moduleID, object content)
            : this(moduleID)
        {
            Content = content;
        }
        #endregion
    }
}
