/*
 * Module message that also records whether navigation came from a close button, a flag fixed by
 * the constructor.
 */
using System.Windows.Forms;

namespace TalneRo.Module.Base.Message
{
    public class ModuleNavigationMessage : ModuleMessage
    {
        #region member
        public bool IsCloseButton { get; private set; }

        #endregion
        #region [1] Constructor
        public ModuleNavigationMessage(string moduleID, bool closebutton)
            : base(moduleID)
        {
            IsCloseButton = closebutton;
        }
        #endregion

        

        
    }
}
