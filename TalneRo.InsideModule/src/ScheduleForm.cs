/*
 * Lists assets whose calibration falls due in a date range, filtered by asset type, customer and
 * location, and exports them or opens one. The constructor fills each filter with an "All" entry
 * at index 0. On Load a radio button is checked, and its CheckedChanged handler sets the date
 * range and calls Search. Search queries AssetDAO.GetSchedule, keeps the returned table in
 * schedule for export, and stores each row in its list item's Tag for the double-click. The
 * toolbar stays hidden on the form and is handed out through MergedToolStrip.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TalneRo.Base;
using TalneRo.Base.Module;
using TalneRo.BizModel;
using TalneRo.Culture;
using TalneRo.DataAccess;
using TalneRo.IModule;
using TalneRo.InsideModule.Report;
using TalneRo.Module.Base.Message;

namespace TalneRo.InsideModule
{
    /// <summary>
    /// The assets' calibration schedule: assets due in a date range, by asset type, customer and
    /// location. Argument "ALARM" shows today to today + AssetForecastDays.
    /// </summary>
    public class ScheduleForm : ModuleForm, IToolStripMergableForm
    {
        /// <summary>
        /// Holds the result of the last search; it is null until the first one, and the export uses
        /// it as it is.
        /// </summary>
        private DataTable schedule = null;

        public ScheduleForm()
        {
            InitializeComponent();
            toolStrip1.Visible = false;
            dtStartDueDate.Format = dtEndDueDate.Format = DateTimePickerFormat.Custom;
            // Both pickers show dates in the program's configured date format.
            dtStartDueDate.CustomFormat = dtEndDueDate.CustomFormat = GlobalParam.DateFormat;
            // Index 0 is "All" in every filter; Search and FilterText treat index 0 as no filter.
            cboType.Items.Add(CultureManager.Resources["All"]);
            cboType.Items.AddRange(EnumHelper.GetEnumAllDescriptionsByResxName(typeof(AssetType), true));
            cboType.SelectedIndex = 0;
            // An empty key stands for all customers, and Search passes the key straight to the
            // query; the locations below follow the same pattern.
            cboCustomer.Items.Add(new KeyValue("", CultureManager.Resources["All"]));
            foreach (DataRow row in new CustomerDAO().GetAllCustomers().Rows)
                cboCustomer.Items.Add(new KeyValue(DataConverter.ToString(row["CustomerID"]), DataConverter.ToString(row["Name"])));
            cboCustomer.SelectedIndex = 0;
            cboLocation.Items.Add(new KeyValue("", CultureManager.Resources["All"]));
            foreach (DataRow row in new LocationDAO().GetAllLocations().Rows)
                cboLocation.Items.Add(new KeyValue(DataConverter.ToString(row["ID"]), DataConverter.ToString(row["Name"])));
            cboLocation.SelectedIndex = 0;
        }

        public ToolStrip MergedToolStrip
        {
            get { return toolStrip1; }
        }

        /// <summary>
        /// Wired to toolStrip1.ItemClicked; it tells the buttons apart by comparing the clicked
        /// item.
        /// </summary>
        public void ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Equals(tsbClose))
            {
                Close();
            }
            else if (e.ClickedItem.Equals(tsbSearch))
            {
                Search();
            }
            else if (e.ClickedItem.Equals(tsbExport))
            {
                // Nothing is exported before a search, or when the last search found no rows.
                if (schedule == null || schedule.Rows.Count == 0) return;
                AssetScheduleReport.Export(schedule, dtStartDueDate.Value, dtEndDueDate.Value, FilterText());
            }
        }

        /// <summary>
        /// The type, customer and location chosen, as the export's header shows them.
        /// </summary>
        private string FilterText()
        {
            // With a type and a customer chosen this gives "type=X and customer=Y", using the
            // localized labels and joining word; with nothing chosen it returns an empty string.
            List<string> filter = new List<string>();
            if (cboType.SelectedIndex > 0) filter.Add(CultureManager.Resources["AssetMgr_GeneralInfo_AssetType"] + "=" + cboType.Text);
            if (cboCustomer.SelectedIndex > 0) filter.Add(CultureManager.Resources["AssetMgr_GeneralInfo_Customer"] + "=" + cboCustomer.Text);
            if (cboLocation.SelectedIndex > 0) filter.Add(CultureManager.Resources["AssetMgr_GeneralInfo_Location"] + "=" + cboLocation.Text);
            return string.Join(" " + CultureManager.Resources["And"] + " ", filter.ToArray());
        }

        private void Search()
        {
            // Export is switched off while the list is rebuilt and switched back on only when rows
            // were found.
            tsbExport.Enabled = false;
            lvAssetList.Items.Clear();
            // -1 asks for every asset type; otherwise the shown description is mapped back to its
            // AssetType value.
            int assetType = cboType.SelectedIndex > 0 ? (int)EnumHelper.GetValueByResxDescription(typeof(AssetType), cboType.Text) : -1;
            // The start is cut to its date, while the end is passed as the picker holds it.
            schedule = new AssetDAO().GetSchedule(dtStartDueDate.Value.Date, dtEndDueDate.Value, assetType,
                (cboCustomer.SelectedItem as KeyValue).Key, (cboLocation.SelectedItem as KeyValue).Key);
            // A null result leaves the list empty and the count at zero.
            for (int i = 0; schedule != null && i < schedule.Rows.Count; i++)
            {
                DataRow row = schedule.Rows[i];
                ListViewItem item = new ListViewItem(new string[] {
                    (i + 1).ToString(),
                    DataConverter.ToString(row["AssetNo"]),
                    DataConverter.ToString(row["AssetName"]),
                    DataConverter.ToString(row["AssetTypeName"]),
                    DataConverter.ToString(row["PressureRange"]),
                    DataConverter.ToString(row["Accuracy"]),
                    DataConverter.ToString(row["Manufacturer"]),
                    DataConverter.ToString(row["Customer"]),
                    DataConverter.ToString(row["Location"]),
                    DataConverter.ToDateString(row["DueDate"]),
                    DataConverter.ToString(row["AssetStatus"]) });
                // Rows alternate between two background colours.
                item.BackColor = i % 2 == 0 ? GlobalParam.ItemBackColor2 : GlobalParam.AlternativeItemBackColor2;
                item.Tag = row;
                lvAssetList.Items.Add(item);
            }
            int count = lvAssetList.Items.Count;
            // One row gives "(1 item)" and three give "(3 items)", with the words taken from the
            // resources.
            lblCount.Text = string.Format("({0} {1})", count, CultureManager.Resources[count == 1 ? "item" : "items"]);
            tsbExport.Enabled = count > 0;
        }

        #region Event

        /// <summary>
        /// Shared by all four range buttons, which sit in one panel and so exclude each other.
        /// </summary>
        private void rbtnScheduleDate_CheckedChanged(object sender, EventArgs e)
        {
            // the button being cleared raises this too: only the checked one searches
            if (!(sender as RadioButton).Checked) return;
            // The pickers are editable only in custom mode; there the dates stay as they are and
            // the search runs on them.
            dtStartDueDate.Enabled = dtEndDueDate.Enabled = rbtnCustomDate.Checked;
            DateTime today = DateTime.Now.Date;
            if (rbtnYearSchedule.Checked)
            {
                dtStartDueDate.Value = new DateTime(today.Year, 1, 1);
                dtEndDueDate.Value = new DateTime(today.Year, 12, 31);
            }
            else if (rbtnMonthSchedule.Checked)
            {
                dtStartDueDate.Value = new DateTime(today.Year, today.Month, 1);
                // Start on the 1st, add one month and take away one day to get the month's last
                // day, e.g. the 30th in a 30-day month.
                dtEndDueDate.Value = dtStartDueDate.Value.AddMonths(1).AddDays(-1);
            }
            else if (rbtnWeekSchedule.Checked)
            {
                // Monday to Sunday
                int days = ((int)today.DayOfWeek + 6) % 7;
                // On a Sunday DayOfWeek is 0, so days = 6: the range starts six days back on
                // Monday and ends today. On a Wednesday days = 2, so it starts two days back and
                // ends four days ahead.
                dtStartDueDate.Value = today.AddDays(-days);
                dtEndDueDate.Value = today.AddDays(6 - days);
            }
            // Every range change, custom included, searches at once.
            Search();
        }

        private void ScheduleForm_Load(object sender, EventArgs e)
        {
            ModuleInfo info = Tag as ModuleInfo;
            // Any non-null Argument takes this branch, not only "ALARM".
            if (info != null && info.Argument != null)
            {
                // the window the welcome page's alarm counts
                dtStartDueDate.Value = DateTime.Now.Date;
                // int.Parse throws if the stored AssetForecastDays is not an integer.
                dtEndDueDate.Value = DateTime.Now.Date.AddDays(int.Parse(SystemSetDAO.Instance["AssetForecastDays"]));
                // When its state changes, checking the custom button raises CheckedChanged, which
                // runs the search on these dates.
                rbtnCustomDate.Checked = true;
            }
            else
            {
                // The default view is the current calendar year, searched through the same
                // handler.
                rbtnYearSchedule.Checked = true;
            }
        }

        private void ScheduleForm_Activated(object sender, EventArgs e)
        {
            ModuleInfo info = Tag as ModuleInfo;
            // Reports this module's ID to ModuleMessageNotification each time the window is
            // activated.
            if (info != null) ModuleMessageNotification.Instance.UpdateModuleStatus(new ModuleMessage(info.ModuleID));
        }

        private void lvAssetList_DoubleClick(object sender, EventArgs e)
        {
            if (lvAssetList.SelectedItems.Count == 0) return;
            // The DataRow that Search stored in Tag supplies the AssetID sent in the "AssetManage"
            // message.
            DataRow row = lvAssetList.SelectedItems[0].Tag as DataRow;
            ModuleMessageNotification.Instance.SendMsg(new ModuleMessage("AssetManage", DataConverter.ToString(row["AssetID"])));
        }

        #endregion Event

        #region Windows Form Designer generated code

        private ToolStrip toolStrip1;
        private ToolStripButton tsbSearch;
        private ToolStripButton tsbExport;
        private ToolStripButton tsbClose;
        private RadioButton rbtnWeekSchedule;
        private RadioButton rbtnMonthSchedule;
        private RadioButton rbtnYearSchedule;
        private RadioButton rbtnCustomDate;
        private DateTimePicker dtStartDueDate;
        private DateTimePicker dtEndDueDate;
        private ComboBox cboType;
        private ComboBox cboCustomer;
        private ComboBox cboLocation;
        private Label lblCount;
        private ListView lvAssetList;

        /// <summary>
        /// Controls are added with the fill panel first and the toolbar last. Docking starts from
        /// the last-added control, so the toolbar takes the top, the filter panel the left and the
        /// list panel the rest. Inside the list panel, lblCount sits above lvAssetList for the same
        /// reason.
        /// </summary>
        private void InitializeComponent()
        {
            toolStrip1 = new ToolStrip { ImageScalingSize = new Size(32, 32) };
            tsbSearch = new ToolStripButton(CultureManager.Resources["Search"], Properties.Resources.search) { TextImageRelation = TextImageRelation.ImageAboveText };
            tsbExport = new ToolStripButton(CultureManager.Resources["Export"], Properties.Resources.export) { TextImageRelation = TextImageRelation.ImageAboveText, Enabled = false };
            tsbClose = new ToolStripButton(CultureManager.Resources["Close"], Properties.Resources.cancel) { TextImageRelation = TextImageRelation.ImageAboveText };
            toolStrip1.Items.AddRange(new ToolStripItem[] { tsbSearch, new ToolStripSeparator(), tsbExport, new ToolStripSeparator(), tsbClose });
            toolStrip1.ItemClicked += new ToolStripItemClickedEventHandler(ToolStrip_ItemClicked);

            rbtnWeekSchedule = new RadioButton { Text = CultureManager.Resources["Schedule_Week"], AutoSize = true };
            rbtnMonthSchedule = new RadioButton { Text = CultureManager.Resources["Schedule_Month"], AutoSize = true };
            rbtnYearSchedule = new RadioButton { Text = CultureManager.Resources["Schedule_Year"], AutoSize = true };
            rbtnCustomDate = new RadioButton { Text = CultureManager.Resources["Schedule_Custom"], AutoSize = true };
            foreach (RadioButton rbtn in new RadioButton[] { rbtnWeekSchedule, rbtnMonthSchedule, rbtnYearSchedule, rbtnCustomDate })
                rbtn.CheckedChanged += new EventHandler(rbtnScheduleDate_CheckedChanged);
            dtStartDueDate = new DateTimePicker { Width = 150, Enabled = false };
            dtEndDueDate = new DateTimePicker { Width = 150, Enabled = false };
            cboType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
            cboCustomer = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
            cboLocation = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };

            TableLayoutPanel search = new TableLayoutPanel { Dock = DockStyle.Left, ColumnCount = 2, Width = 280, Padding = new Padding(5) };
            search.Controls.Add(rbtnWeekSchedule, 0, 0);
            search.Controls.Add(rbtnMonthSchedule, 1, 0);
            search.Controls.Add(rbtnYearSchedule, 0, 1);
            search.Controls.Add(rbtnCustomDate, 1, 1);
            string[] labels = { "", "", "AssetMgr_GeneralInfo_AssetType", "AssetMgr_GeneralInfo_Customer", "AssetMgr_GeneralInfo_Location" };
            Control[] controls = { dtStartDueDate, dtEndDueDate, cboType, cboCustomer, cboLocation };
            for (int i = 0; i < labels.Length; i++)
            {
                search.Controls.Add(new Label { Text = labels[i].Length == 0 ? "" : CultureManager.Resources[labels[i]], AutoSize = true, Anchor = AnchorStyles.Left }, 0, i + 2);
                search.Controls.Add(controls[i], 1, i + 2);
            }
            // an empty last row takes the spare height, so the labels stay beside their fields
            search.Controls.Add(new Label(), 0, labels.Length + 2);

            lblCount = new Label { Dock = DockStyle.Top, AutoSize = true };
            lvAssetList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true, HideSelection = false, MultiSelect = false };
            lvAssetList.Columns.Add("No.", 40);
            foreach (string key in new string[] { "AssetMgr_GeneralInfo_AssetNo", "AssetMgr_GeneralInfo_AssetName", "AssetMgr_GeneralInfo_AssetType",
                "AssetMgr_ModelInfo_Range", "AssetMgr_ModelInfo_Accuracy", "AssetMgr_GeneralInfo_Manufacturer", "AssetMgr_GeneralInfo_Customer",
                "AssetMgr_GeneralInfo_Location", "AssetMgr_GeneralInfo_DueDate", "AssetMgr_GeneralInfo_AssetStatus" })
            {
                lvAssetList.Columns.Add(CultureManager.Resources[key], 110);
            }
            lvAssetList.DoubleClick += new EventHandler(lvAssetList_DoubleClick);
            Panel listPanel = new Panel { Dock = DockStyle.Fill };
            listPanel.Controls.Add(lvAssetList);
            listPanel.Controls.Add(lblCount);

            Text = CultureManager.Resources["ShowAssetScheduleDetails"];
            ClientSize = new Size(1000, 600);
            Name = "ScheduleForm";
            Controls.Add(listPanel);
            Controls.Add(search);
            Controls.Add(toolStrip1);
            Load += new EventHandler(ScheduleForm_Load);
            Activated += new EventHandler(ScheduleForm_Activated);
        }

        #endregion
    }
}
