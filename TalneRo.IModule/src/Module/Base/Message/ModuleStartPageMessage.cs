/*
 * Lists the start-page actions and wraps one in a message object, which, unlike the other
 * messages, does not derive from ModuleMessage.
 */
using System.Windows.Forms;

namespace TalneRo.Module.Base.Message
{
    public enum StartPageMsgFunction
    {
        AddAsset,
        ExitSystem,
        NewCalibration,
        Settings
    }

    public class StartPageMessage
    {
        #region member
        public StartPageMsgFunction StartPageMsgFunction { get; set; }
        #endregion
                
        #region [1] Constructor
        public StartPageMessage(StartPageMsgFunction func)
        {
            this.StartPageMsgFunction = func;
        }
        #endregion

        

    }
}
