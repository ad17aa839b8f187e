using System.Windows.Forms;

namespace TalneRo.Module.Base.Message
{
    /// <summary>
    /// This is the message object that is used to send messages to modules.
    /// </summary>
    public class ToolStripButtonMessage : ModuleMessage
    {
        #region [1] Constructer
        /// <summary>
        /// The object passed becomes Content; WaitCursor stays false.
        /// </summary>
        public ToolStripButtonMessage(string moduleID, object obj)
            : base(moduleID, obj)
        { }
       
        #endregion
    }
}
