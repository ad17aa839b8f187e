/*
 * Shows the welcome page: a hidden toolbar whose buttons carry start-page or navigation messages,
 * a category pane (mozWelcome) with three entries, and a list pane (mozList) that shows the chosen
 * category's rows. Loading the form, selecting a category, clicking a toolbar button or
 * reactivating the form starts DelayLoad on a new background thread. DelayLoad runs the DAO
 * queries on that thread and uses Invoke to change controls on the UI thread. The shared field
 * currentMozType records the category now listed. DelayLoad writes it, and the double-click
 * handler reads it to decide what each item's Tag means.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TalneRo.Base;
using TalneRo.BizModel;
using TalneRo.Controls;
using TalneRo.DataAccess;
using TalneRo.DataAccess.Biz;
using TalneRo.IModule;
using TalneRo.Module.Base.Message;
using TalneRo.Culture;
using TalneRo.InsideModule.Properties;
using TalneRo.InsideModule.Report;
using TalneRo.ExPanel;

namespace TalneRo.InsideModule
{
    public partial class WelcomeForm : TalneRo.Base.Module.ModuleForm, TalneRo.Base.IToolStripMergableForm
    {
        #region IToolStripMergableForm Members
        /// <summary>
        /// Null until the first DelayLoad run assigns it. It is written on a worker thread and read
        /// on the UI thread by the double-click and Activated handlers.
        /// </summary>
        private MozItem currentMozType = null;
        public ToolStrip MergedToolStrip { get { return toolStrip1; } }
        #endregion

                public WelcomeForm()
        {
            InitializeComponent();
            // Each Tag holds the message object for its button. ToolStrip_ItemClicked below reads
            // no Tag and acts only on tsbDocuments.
            tsbAddAssertWizard.Tag = new TalneRo.Module.Base.Message.StartPageMessage(TalneRo.Module.Base.Message.StartPageMsgFunction.AddAsset);
            tsbExit.Tag = new TalneRo.Module.Base.Message.StartPageMessage(TalneRo.Module.Base.Message.StartPageMsgFunction.ExitSystem);
            tsbCreateCal.Tag = new TalneRo.Module.Base.Message.StartPageMessage(TalneRo.Module.Base.Message.StartPageMsgFunction.NewCalibration);
            tsbCertificate.Tag = new TalneRo.Module.Base.Message.ModuleNavigationMessage("SearchCert", false);
            tsbSettings.Tag = new TalneRo.Module.Base.Message.StartPageMessage(TalneRo.Module.Base.Message.StartPageMsgFunction.Settings);
            // The form's own strip is hidden, but it stays reachable through MergedToolStrip.
            toolStrip1.Visible = false;
            if (System.IO.File.Exists(GlobalParam.LogoFile))
            {
                // The existence check uses the raw path, while the load swaps backslashes for the
                // platform separator so a Windows-style path resolves where the separator is '/'.
                picLogo.Image = Image.FromFile(GlobalParam.LogoFile.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                picLogo.Visible = true;
            }
            // Case-insensitive substring test on the company name. A match shrinks the logo box to
            // 45 pixels tall.
            if(SoftwareService.CompanyName.ToLower().Contains("const"))
            {
                picLogo.Height = 45;
            }
            if (SoftwareService.DeployVersion == DeployVersionEnum.Demo)
            { 
                lblDemoVerion.Visible = true;
            }
        }

        /// <summary>
        /// Wired to toolStrip1.ItemClicked. After any click, including the Documents folder one,
        /// the current category is reloaded through the Activated logic.
        /// </summary>
        public void ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if(e.ClickedItem.Equals(tsbDocuments))
            {
                TalneRo.InsideModule.Report.TalneRoFolders.OpenFolder();
            }
            WelcomeForm_Activated(sender, e);
        }

        private void mozWelcome_ItemClick(object sender, MozItemClickEventArgs e)
        {
            mozWelcome.SelectItem(mozWelcome.Items.IndexOf(e.MozItem));
        }

        private void mozList_ItemDoubleClick(object sender, MozItemClickEventArgs e)
        {
            // The Tag means something different in each category. For recent assets it is an
            // AssetID, for recent calibrations a TaskID, and for alarms it is one of the literal
            // tags set in AddCalibrationAlarm.
            if (currentMozType == null) return;
            if (currentMozType.Equals(mozRecentAssets))
            {
                ModuleMessageNotification.Instance.SendMsg(new TalneRo.Module.Base.Message.ModuleMessage("AssetManage", e.MozItem.Tag.ToString()));                
            }
            else if(currentMozType.Equals(mozRecentCalibration))
            {
                AssetMgrForm.OpenTask(e.MozItem.Tag.ToString());
            }
            else if (currentMozType.Equals(mozCalibrationAlarm))
            {
                // The alarm tag ("CalibrationSchedule" or "ReferencesSchedule") is sent as the
                // module name, with "ALARM" as the argument.
                ModuleMessageNotification.Instance.SendMsg(new TalneRo.Module.Base.Message.ModuleMessage(e.MozItem.Tag.ToString(), "ALARM"));
            }
        }
        #region OnMozItemSelected

        private void mozWelcome_ItemSelected(object sender, MozItemEventArgs e)
        {
            // A background thread does not keep the process alive after the main window closes.
            // Each selection starts its own thread.
            new Thread(new ParameterizedThreadStart(DelayLoad)) { IsBackground = true }.Start(e.MozItem);
        }     
        #endregion

        private void WelcomeForm_Activated(object sender, EventArgs e)
        {
            // Does nothing until a load has set currentMozType; after that it reloads the category
            // last shown.
            if (currentMozType != null) mozWelcome_ItemSelected(sender, new MozItemEventArgs(currentMozType));
        }

        private void WelcomeForm_Load(object sender, EventArgs e)
        {
            // A null argument means no category was chosen, so DelayLoad picks alarms or recent
            // assets itself.
            new Thread(new ParameterizedThreadStart(DelayLoad)) { IsBackground = true }.Start(null);
        }

        #region AddItems

        private void AddRecentCalibration()
        {
            // These Add methods run on DelayLoad's worker thread, so each control change is
            // marshalled with Invoke while the DAO query stays on the worker.
            this.Invoke(new NoArgsDelegate( ()=> 
            {
                mozList.ImageList = imageList1;
                mozList.ItemColors.Text = Color.Black;
            }));
            var da = new NewTaskDAO();            
            DataTable table = da.GetRecentCalibration();
            if (table != null && table.Rows.Count > 0)
                this.Invoke(new NoArgsDelegate(() =>
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        // Integer division maps AssetType to an imageList1 index. For example, 20
                        // / 10 - 1 = 1 and 10 gives 0, while values below 10 give -1.
                        var imageIndex = DataConverter.ToInt32(table.Rows[i]["AssetType"]) / 10 - 1;
                        // Two spaces, the asset number, four spaces, then the date in parentheses.
                        // The TaskID tag is passed to AssetMgrForm.OpenTask on double-click.
                        var text = string.Format("  {0}    ({1})", DataConverter.ToString(table.Rows[i]["AssetNo"]), DataConverter.ToDateTimeString(table.Rows[i]["CalDate"]));
                        AddMozItem(imageIndex, text, DataConverter.ToString(table.Rows[i]["TaskID"]));                        
                    }
                }));
        }

        private void AddRecentAssets()
        {
            this.Invoke(new NoArgsDelegate(() =>
            {
                mozList.ImageList = imageList1;
                mozList.ItemColors.Text = Color.Black;
            }));
            var da = new AssetDAO();
            DataTable table = da.GetRecentAssets();
            if (table != null && table.Rows.Count > 0)
                this.Invoke(new NoArgsDelegate(() =>
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        var imageIndex = DataConverter.ToInt32(table.Rows[i]["AssetType"]) / 10 - 1;
                        // Same layout with PressureRange added. The AssetID tag is sent to the
                        // AssetManage module on double-click.
                        var text = string.Format("  {0}    {1}    ({2})", DataConverter.ToString(table.Rows[i]["AssetNo"]), DataConverter.ToString(table.Rows[i]["PressureRange"]),
                            DataConverter.ToDateTimeString(table.Rows[i]["UpdateDate"]));
                        AddMozItem(imageIndex, text, DataConverter.ToString(table.Rows[i]["AssetID"]));
                    }
                }));
        }

        /// <summary>
        /// Returns the total number of due items across assets and references. Red text with
        /// imageList2, whose only image is at index 0, marks the list as alarms.
        /// </summary>
        private int AddCalibrationAlarm()
        {
            this.Invoke(new NoArgsDelegate(() =>
                    {
                        mozList.ItemColors.Text = System.Drawing.Color.Red;
                        mozList.ImageList = imageList2;
                    }));
            // int.Parse throws on a missing or non-numeric setting, and the throw happens on the
            // worker thread.
            int days = int.Parse(SystemSetDAO.Instance["AssetForecastDays"]);
            int refDays = int.Parse(SystemSetDAO.Instance["ReferenceForecastDays"]);
            int count = 0;
            // The window runs from today's midnight to that date plus the setting. For example,
            // with days = 30 and today the 1st, it runs to the 31st.
            DateTime now = DateTime.Now.Date;
            var assetDAO = new AssetDAO();
            var assetScheduleTable = assetDAO.GetScheduleCount(now, now.AddDays(days), -1, "", "");
            if(assetScheduleTable != null && assetScheduleTable.Rows.Count > 0)
            {
                // The asset query yields a single count in its first cell, while the reference
                // query yields one row per item. So 3 due assets and 2 reference rows return 5.
                int assetScheduleCount = DataConverter.ToInt32(assetScheduleTable.Rows[0][0]);
                if (assetScheduleCount > 0)
                {
                    count += assetScheduleCount;
                   this.Invoke(new NoArgsDelegate(() =>
                    {
                        // The singular resource is used only when the count is exactly 1.
                        var text = string.Format("{0}  ({1} {2})", CultureManager.Resources["ShowAssetScheduleDetails"], assetScheduleCount, assetScheduleCount == 1 ? CultureManager.Resources["item"] : CultureManager.Resources["items"]);
                        AddMozItem(0, text, "CalibrationSchedule");
                    }));
                }
            }
                
            var refDAO = new ReferenceDAO();
            var referenceScheduleTable = refDAO.GetSchedule(now, now.AddDays(refDays));
            if(referenceScheduleTable !=null&& referenceScheduleTable.Rows.Count>0)
            {
                count += referenceScheduleTable.Rows.Count;
                this.Invoke(new NoArgsDelegate(() =>
                {
                    var text = string.Format("{0}  ({1} {2})", CultureManager.Resources["ShowReferenceScheduleDetails"], referenceScheduleTable.Rows.Count, referenceScheduleTable.Rows.Count == 1 ? CultureManager.Resources["item"] : CultureManager.Resources["items"]);
                    AddMozItem(0, text, "ReferencesSchedule");
                }));
            }                        
            return count;
        }

        /// <summary>
        /// Touches mozList directly, so callers must already be on the UI thread, as the Invoke
        /// wrappers above ensure. Selection is cleared before each add.
        /// </summary>
        private void AddMozItem(int normalImage, string text, string tag)
        {
            MozItem item = new MozItem();
            item.TextAlign = MozTextAlign.BottomCenter;
            item.Images.Focus = -1;
            item.Images.FocusImage = null;
            item.Images.Normal = normalImage;
            item.Images.Selected = -1;
            item.Images.SelectedImage = null;
            item.Text = text;
            item.Tag = tag;
            mozList.SelectItem(-1);
            mozList.Items.Add(item);
        }

        #endregion

        private void DelayLoad(object obj)
        {
            // Sets the worker thread's UI culture to the application's chosen culture so
            // culture-dependent work on this thread matches the UI.
            Thread.CurrentThread.CurrentUICulture = CultureManager.CurrentCultureInfo;
            currentMozType = obj as MozItem;
            Thread.Sleep(500);
            int alarmCount = 0;
            this.Invoke(new NoArgsDelegate(() =>
            {
                // mozWelcome stays disabled until the list is filled and the category is
                // reselected below.
                mozWelcome.Enabled = false;
                mozList.Items.Clear();
                mozList.ItemColors.Text = System.Drawing.Color.Black;
                mozList.ImageList = null;
            }));
            // The null case with no alarms falls back to recent assets. An explicit alarm
            // selection stays on alarms even with zero items, which leaves the list empty.
            if (currentMozType == null || currentMozType.Equals(mozCalibrationAlarm))
            {
                alarmCount = AddCalibrationAlarm();
                if (alarmCount == 0 && currentMozType == null)
                {
                    AddRecentAssets();
                    currentMozType = mozRecentAssets;
                }
                else
                {
                    currentMozType = mozCalibrationAlarm;
                }
            }
            else if (currentMozType.Equals(mozRecentAssets))
            {
                AddRecentAssets();
            }
            else if (currentMozType.Equals(mozRecentCalibration))
            {
                AddRecentCalibration();
            }
            // Detaching around the programmatic SelectItem keeps it from reaching
            // mozWelcome_ItemSelected and starting another load. Invoke is synchronous, so the
            // handler is reattached only after the selection has finished.
            mozWelcome.ItemSelected -= this.mozWelcome_ItemSelected;
            this.Invoke(new NoArgsDelegate(() =>
            {
                mozWelcome.Enabled = true;
                mozWelcome.SelectItem(mozWelcome.Items.IndexOf(currentMozType));
            }));
            mozWelcome.ItemSelected += this.mozWelcome_ItemSelected;
        }       
    }
}
