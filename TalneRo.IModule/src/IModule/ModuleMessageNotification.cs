/*
 * One shared hub, reached through Instance, on which code raises three module events: general
 * messages, module status updates and calibration wizard completion. Each raise method checks its
 * event for subscribers first, so raising with no handlers attached does nothing. The instance is
 * created lazily without locking.
 */
using TalneRo.Module.Base.Message;

namespace TalneRo.IModule
{
    /// <summary>
    /// One signature shared by all three events below.
    /// </summary>
    public delegate void OnReceivedMsg(ModuleMessage msg);
    public class ModuleMessageNotification
    {
        private static ModuleMessageNotification _Instance = null;
        public static ModuleMessageNotification Instance
        {
            get
            {
                // The first access creates the instance, and later accesses return that same
                // object.
                if (_Instance == null)
                {
                    _Instance = new ModuleMessageNotification();
                }
                return _Instance;
            }
        }
        public event OnReceivedMsg OnReceivedMsg;

        public void SendMsg(ModuleMessage msg)
        {
            if (OnReceivedMsg != null)
            {
                OnReceivedMsg(msg);
            }
        }

        public event OnReceivedMsg OnUpdateModuleStatus;
        public void UpdateModuleStatus(ModuleMessage msg)
        {
            if (OnUpdateModuleStatus != null)
                OnUpdateModuleStatus(msg);
        }

        public event OnReceivedMsg OnCalibrationWizardFinished;
        public void FinishCalibrationWizard(ModuleMessage msg)
        {
            if (OnCalibrationWizardFinished != null)
                OnCalibrationWizardFinished(msg);
        }
    }
}
