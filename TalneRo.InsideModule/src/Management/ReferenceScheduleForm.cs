/*
 * Shows the references whose due dates fall in a chosen date range. ReferenceDAO.GetSchedule reads
 * them into a DataTable, and each row becomes one item in a details list view. Radio buttons pick
 * this year, this month or this week, or enable the two date pickers for a custom range; each pick
 * reruns the search, and so does each picker change while the custom range is selected. The last
 * result is kept in a field so the export button writes the same rows. Double-clicking a row sends
 * its ReferenceID out as a module message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalneRo.Base;
using TalneRo.DataAccess;
using TalneRo.Base.Module;
using TalneRo.Culture;
using TalneRo.Module.Base.Message;
using TalneRo.IModule;
using TalneRo.InsideModule.Report;

namespace TalneRo.InsideModule.Management
{
    public class ReferenceScheduleForm : ModuleForm, IToolStripMergableForm
    {
        /// <summary>
        /// Result of the last search, read by export; null until the first search. Each row is also
        /// stored in its list item's Tag.
        /// </summary>
        private DataTable schedule = null;

        public ReferenceScheduleForm()
        {
            InitializeComponent();
            // The strip is hidden here but handed out through MergedToolStrip, and its clicks
            // still reach ToolStrip_ItemClicked through the handler wired in InitializeComponent.
            toolStrip1.Visible = false;
            InitControl();
        }

        private void InitControl()
        {
            dtStartDueDate.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // Last day of the month: the first of the month plus one month, minus one day, e.g.
            // Feb 1 gives Feb 28 in a non-leap year.
            dtEndDueDate.Value = dtStartDueDate.Value.AddMonths(1).AddDays(-1);
            dtStartDueDate.Format = dtEndDueDate.Format = DateTimePickerFormat.Custom;
            dtStartDueDate.CustomFormat = dtEndDueDate.CustomFormat = GlobalParam.DateFormat;
        }

        public ToolStrip MergedToolStrip
        {
            get { return toolStrip1; }
        }

        /// <summary>
        /// Export is skipped when the last search is null or has no rows.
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
                if (schedule == null || schedule.Rows.Count == 0) { return; }
                ReferenceScheduleReport.Export(schedule, dtStartDueDate.Value, dtEndDueDate.Value);
            }
        }

        /// <summary>
        /// The singular text is used only for exactly one item; zero and two or more use the plural
        /// resource, e.g. a count of 3 gives "(3 " followed by the plural text.
        /// </summary>
        private void ShowCountInfo()
        {
            if (lvAssetList.Items.Count == 1) lblCertCount.Text
                = string.Format("(1 {0})", CultureManager.Resources["item"]);
            else lblCertCount.Text
                = string.Format("({0} {1})", lvAssetList.Items.Count, CultureManager.Resources["items"]);
        }

        private void Search()
        {
            // Export is disabled and the list cleared before querying, so an empty result leaves
            // no old rows and no enabled export.
            tsbExport.Enabled = false;
            lvAssetList.Items.Clear();
            ReferenceDAO dao = new ReferenceDAO();
            schedule = dao.GetSchedule(dtStartDueDate.Value, dtEndDueDate.Value);
            if (schedule == null || schedule.Rows.Count == 0)
            {
                ShowCountInfo();
            }
            else
            {
                tsbExport.Enabled = true;
                for (int i = 0; i < schedule.Rows.Count; i++)
                {
                    // The first cell is a 1-based row number; the nine cells fill the nine columns
                    // in the order they were added.
                    ListViewItem item = new ListViewItem(new string[] { 
                        (i + 1).ToString(), 
                        DataConverter.ToString(schedule.Rows[i]["SerialNumber"]),
                        DataConverter.ToString(schedule.Rows[i]["ReferenceNo"]),
                        DataConverter.ToString(schedule.Rows[i]["Model"]),
                        DataConverter.ToString(schedule.Rows[i]["CertificateSN"]),
                        DataConverter.ToString(schedule.Rows[i]["Manufacturer"]),
                        DataConverter.ToDateString(schedule.Rows[i]["CalibrationDate"]),
                        DataConverter.ToDateString(schedule.Rows[i]["DueDate"]),
                        DataConverter.ToString(schedule.Rows[i]["Status"])
                    });
                    if (i % 2 == 0) { item.BackColor = GlobalParam.ItemBackColor2; }
                    else { item.BackColor = GlobalParam.AlternativeItemBackColor2; }
                    item.Tag = schedule.Rows[i];
                    lvAssetList.Items.Add(item);
                }

                ShowCountInfo();
                // Reached only when at least one row was added, so index 0 exists.
                lvAssetList.Items[0].Selected = true;
            }
        }

        #region Event

        /// <summary>
        /// All four radio buttons share this handler, so one switch can raise it for both the
        /// button losing the check and the one gaining it.
        /// </summary>
        private void rbtnScheduleDate_CheckedChanged(object sender, EventArgs e)
        {
            dtStartDueDate.Enabled = dtEndDueDate.Enabled = rbtnCustomDate.Checked;
            if (rbtnYearSchedule.Checked)
            {
                dtStartDueDate.Value = new DateTime(DateTime.Now.Year, 1, 1);
                dtEndDueDate.Value = new DateTime(DateTime.Now.Year, 12, 31);
            }
            else if (rbtnMonthSchedule.Checked)
            {
                dtStartDueDate.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                dtEndDueDate.Value = dtStartDueDate.Value.AddMonths(1).AddDays(-1);
            }
            else if (rbtnWeekSchedule.Checked)
            {
                // Weeks start on Monday: on a Wednesday (3) the start is 2 days back. Sunday (0)
                // would give -1, so it is set to 6 to reach the previous Monday; the end is the
                // start plus 6 days.
                int weekDayBegin = (int)DateTime.Now.DayOfWeek - 1;
                if (DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                {
                    weekDayBegin = 6;
                }
                DateTime begin = DateTime.Now.Date.AddDays(-weekDayBegin);
                DateTime end = begin.AddDays(6);
                dtStartDueDate.Value = begin;
                dtEndDueDate.Value = end;
            }
            Search();
        }

        private void ReferenceScheduleForm_Load(object sender, EventArgs e)
        {
            ModuleInfo info = Tag as ModuleInfo;
            if (info != null && info.Argument != null)
            {
                rbtnCustomDate.Checked = true;
                // The setting must hold an integer text; int.Parse throws otherwise. Custom mode
                // is checked first, so each date set below also runs a search.
                int days = int.Parse(SystemSetDAO.Instance["ReferenceForecastDays"]);
                dtStartDueDate.Value = DateTime.Now.Date;
                dtEndDueDate.Value = dtStartDueDate.Value.AddDays(days);
            }
            else
            {
                // Checking this raises CheckedChanged, which sets the year range and searches, so
                // the form opens with rows.
                rbtnYearSchedule.Checked = true;
            }
        }

        private void ReferenceScheduleForm_Activated(object sender, EventArgs e)
        {
            ModuleInfo info = Tag as ModuleInfo;
            if (info != null) ModuleMessageNotification.Instance.UpdateModuleStatus(new ModuleMessage(info.ModuleID));
        }

        /// <summary>
        /// Also wired to each picker's Leave event, so leaving a picker reruns the search even when
        /// its value did not change.
        /// </summary>
        private void DateControl_ValueChanged(object sender, EventArgs e)
        {
            if (rbtnCustomDate.Checked)
            {
                Search();
            }
        }

        private void lvAssetList_DoubleClick(object sender, EventArgs e)
        {
            if (lvAssetList.SelectedItems.Count > 0)
            {
                // Tag holds the DataRow stored by Search; ReferenceID is read from it although it
                // is not shown as a column.
                DataRow row = lvAssetList.SelectedItems[0].Tag as DataRow;
                string veopID = DataConverter.ToString(row["ReferenceID"]);
                ModuleMessageNotification.Instance.SendMsg(new ModuleMessage("MtReferences", veopID));
            }
        }

        #endregion Event

        #region Windows Form Designer generated code

        private ToolStrip toolStrip1;
        private ToolStripButton tsbSearch;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbExport;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbClose;
        private TalneRo.ExPanel.Panel panel1;
        private Panel pnlCustomSearch;
        private RadioButton rbtnCustomDate;
        private RadioButton rbtnYearSchedule;
        private RadioButton rbtnMonthSchedule;
        private RadioButton rbtnWeekSchedule;
        private DateTimePicker dtEndDueDate;
        private DateTimePicker dtStartDueDate;
        private Label label1;
        private TalneRo.ExPanel.Splitter splitter1;
        private TalneRo.ExPanel.Panel panel2;
        private Label lblCertCount;
        private ListView lvAssetList;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader14;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader12;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader11;

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The four radio buttons are wired to one CheckedChanged handler, and both pickers'
        /// ValueChanged and Leave events go to DateControl_ValueChanged.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReferenceScheduleForm));
            this.toolStrip1 = new ToolStrip();
            this.tsbSearch = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsbExport = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsbClose = new ToolStripButton();
            this.panel1 = new TalneRo.ExPanel.Panel();
            this.pnlCustomSearch = new Panel();
            this.rbtnCustomDate = new RadioButton();
            this.rbtnYearSchedule = new RadioButton();
            this.rbtnMonthSchedule = new RadioButton();
            this.rbtnWeekSchedule = new RadioButton();
            this.dtEndDueDate = new DateTimePicker();
            this.dtStartDueDate = new DateTimePicker();
            this.label1 = new Label();
            this.splitter1 = new TalneRo.ExPanel.Splitter();
            this.panel2 = new TalneRo.ExPanel.Panel();
            this.lblCertCount = new Label();
            this.lvAssetList = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader14 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader7 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.columnHeader12 = new ColumnHeader();
            this.columnHeader8 = new ColumnHeader();
            this.columnHeader11 = new ColumnHeader();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlCustomSearch.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.ImageScalingSize = new Size(32, 32);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsbSearch,
            this.toolStripSeparator1,
            this.tsbExport,
            this.toolStripSeparator2,
            this.tsbClose});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.ItemClicked += new ToolStripItemClickedEventHandler(this.ToolStrip_ItemClicked);
            // 
            // tsbSearch
            // 
            this.tsbSearch.Image = TalneRo.InsideModule.Properties.Resources.search;
            resources.ApplyResources(this.tsbSearch, "tsbSearch");
            this.tsbSearch.Name = "tsbSearch";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsbExport
            // 
            this.tsbExport.Image = TalneRo.InsideModule.Properties.Resources.export;
            resources.ApplyResources(this.tsbExport, "tsbExport");
            this.tsbExport.Name = "tsbExport";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsbClose
            // 
            this.tsbClose.Image = TalneRo.InsideModule.Properties.Resources.cancel;
            resources.ApplyResources(this.tsbClose, "tsbClose");
            this.tsbClose.Name = "tsbClose";
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Transparent;
            this.panel1.BorderColor = Color.FromArgb(242, 242, 242);
            this.panel1.CaptionFont = new Font("Arial", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.panel1.CaptionForeColor = SystemColors.ActiveCaptionText;
            this.panel1.CloseIconForeColor = SystemColors.ActiveCaptionText;
            this.panel1.CollapsedCaptionForeColor = SystemColors.ControlText;
            this.panel1.ColorCaptionGradientBegin = Color.FromArgb(245, 245, 245);
            this.panel1.ColorCaptionGradientEnd = SystemColors.ButtonShadow;
            this.panel1.ColorCaptionGradientMiddle = Color.FromArgb(242, 242, 242);
            this.panel1.ColorContentPanelGradientBegin = Color.Empty;
            this.panel1.ColorContentPanelGradientEnd = Color.Empty;
            this.panel1.Controls.Add(this.pnlCustomSearch);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.ForeColor = SystemColors.ControlText;
            this.panel1.Image = null;
            this.panel1.InnerBorderColor = Color.White;
            this.panel1.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panel1.Name = "panel1";
            this.panel1.PanelStyle = TalneRo.ExPanel.PanelStyle.Office2010;
            this.panel1.ShowExpandIcon = true;
            // 
            // pnlCustomSearch
            // 
            this.pnlCustomSearch.BackColor = Color.White;
            this.pnlCustomSearch.BorderStyle = BorderStyle.FixedSingle;
            this.pnlCustomSearch.Controls.Add(this.rbtnCustomDate);
            this.pnlCustomSearch.Controls.Add(this.rbtnYearSchedule);
            this.pnlCustomSearch.Controls.Add(this.rbtnMonthSchedule);
            this.pnlCustomSearch.Controls.Add(this.rbtnWeekSchedule);
            this.pnlCustomSearch.Controls.Add(this.dtEndDueDate);
            this.pnlCustomSearch.Controls.Add(this.dtStartDueDate);
            this.pnlCustomSearch.Controls.Add(this.label1);
            resources.ApplyResources(this.pnlCustomSearch, "pnlCustomSearch");
            this.pnlCustomSearch.Name = "pnlCustomSearch";
            // 
            // rbtnCustomDate
            // 
            resources.ApplyResources(this.rbtnCustomDate, "rbtnCustomDate");
            this.rbtnCustomDate.Name = "rbtnCustomDate";
            this.rbtnCustomDate.UseVisualStyleBackColor = true;
            this.rbtnCustomDate.CheckedChanged += new EventHandler(this.rbtnScheduleDate_CheckedChanged);
            // 
            // rbtnYearSchedule
            // 
            resources.ApplyResources(this.rbtnYearSchedule, "rbtnYearSchedule");
            this.rbtnYearSchedule.Name = "rbtnYearSchedule";
            this.rbtnYearSchedule.UseVisualStyleBackColor = true;
            this.rbtnYearSchedule.CheckedChanged += new EventHandler(this.rbtnScheduleDate_CheckedChanged);
            // 
            // rbtnMonthSchedule
            // 
            resources.ApplyResources(this.rbtnMonthSchedule, "rbtnMonthSchedule");
            this.rbtnMonthSchedule.Name = "rbtnMonthSchedule";
            this.rbtnMonthSchedule.UseVisualStyleBackColor = true;
            this.rbtnMonthSchedule.CheckedChanged += new EventHandler(this.rbtnScheduleDate_CheckedChanged);
            // 
            // rbtnWeekSchedule
            // 
            resources.ApplyResources(this.rbtnWeekSchedule, "rbtnWeekSchedule");
            this.rbtnWeekSchedule.Name = "rbtnWeekSchedule";
            this.rbtnWeekSchedule.UseVisualStyleBackColor = true;
            this.rbtnWeekSchedule.CheckedChanged += new EventHandler(this.rbtnScheduleDate_CheckedChanged);
            // 
            // dtEndDueDate
            // 
            resources.ApplyResources(this.dtEndDueDate, "dtEndDueDate");
            this.dtEndDueDate.Format = DateTimePickerFormat.Custom;
            this.dtEndDueDate.Name = "dtEndDueDate";
            this.dtEndDueDate.ValueChanged += new EventHandler(this.DateControl_ValueChanged);
            this.dtEndDueDate.Leave += new EventHandler(this.DateControl_ValueChanged);
            // 
            // dtStartDueDate
            // 
            resources.ApplyResources(this.dtStartDueDate, "dtStartDueDate");
            this.dtStartDueDate.Format = DateTimePickerFormat.Custom;
            this.dtStartDueDate.Name = "dtStartDueDate";
            this.dtStartDueDate.ValueChanged += new EventHandler(this.DateControl_ValueChanged);
            this.dtStartDueDate.Leave += new EventHandler(this.DateControl_ValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.Transparent;
            this.panel2.BorderColor = Color.FromArgb(242, 242, 242);
            this.panel2.CaptionFont = new Font("Arial", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.panel2.CaptionForeColor = SystemColors.ActiveCaptionText;
            this.panel2.CloseIconForeColor = SystemColors.ActiveCaptionText;
            this.panel2.CollapsedCaptionForeColor = SystemColors.ControlText;
            this.panel2.ColorCaptionGradientBegin = Color.FromArgb(245, 245, 245);
            this.panel2.ColorCaptionGradientEnd = SystemColors.ButtonShadow;
            this.panel2.ColorCaptionGradientMiddle = Color.FromArgb(242, 242, 242);
            this.panel2.ColorContentPanelGradientBegin = Color.Empty;
            this.panel2.ColorContentPanelGradientEnd = Color.Empty;
            this.panel2.Controls.Add(this.lblCertCount);
            this.panel2.Controls.Add(this.lvAssetList);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.ForeColor = SystemColors.ControlText;
            this.panel2.Image = null;
            this.panel2.InnerBorderColor = Color.White;
            this.panel2.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panel2.Name = "panel2";
            this.panel2.PanelStyle = TalneRo.ExPanel.PanelStyle.Office2010;
            // 
            // lblCertCount
            // 
            resources.ApplyResources(this.lblCertCount, "lblCertCount");
            this.lblCertCount.Name = "lblCertCount";
            // 
            // lvAssetList
            // 
            this.lvAssetList.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader14,
            this.columnHeader2,
            this.columnHeader4,
            this.columnHeader7,
            this.columnHeader6,
            this.columnHeader12,
            this.columnHeader8,
            this.columnHeader11});
            resources.ApplyResources(this.lvAssetList, "lvAssetList");
            this.lvAssetList.FullRowSelect = true;
            this.lvAssetList.GridLines = true;
            this.lvAssetList.HideSelection = false;
            this.lvAssetList.Name = "lvAssetList";
            this.lvAssetList.UseCompatibleStateImageBehavior = false;
            this.lvAssetList.View = View.Details;
            this.lvAssetList.DoubleClick += new EventHandler(this.lvAssetList_DoubleClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader14
            // 
            resources.ApplyResources(this.columnHeader14, "columnHeader14");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader12
            // 
            resources.ApplyResources(this.columnHeader12, "columnHeader12");
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // columnHeader11
            // 
            resources.ApplyResources(this.columnHeader11, "columnHeader11");
            // 
            // ReferenceScheduleForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ReferenceScheduleForm";
            this.Activated += new EventHandler(this.ReferenceScheduleForm_Activated);
            this.Load += new EventHandler(this.ReferenceScheduleForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.pnlCustomSearch.ResumeLayout(false);
            this.pnlCustomSearch.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
