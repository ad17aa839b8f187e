/*
 * Lists certificates matching the search panel and acts on the selected ones through a toolbar
 * handed to the host window via MergedToolStrip. Search queries CertificateDAO with the date kind,
 * a whole-day date range and the text filters. It stores each DataRow in its list item's Tag, so
 * Delete and the export buttons can read CertID. Open, Print and PDF fetch the first selected
 * certificate and rebuild it through CertificateReport; double-click acts as Open. The list is
 * filled on Load.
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
using TalneRo.DataAccess.Biz;
using TalneRo.IModule;
using TalneRo.InsideModule.Report;
using TalneRo.Module.Base.Message;

namespace TalneRo.InsideModule
{
    /// <summary>
    /// Certificate search by date kind and range, number, asset type, asset number and operator;
    /// exports a certificate again (open, print or PDF) and deletes certificates.
    /// </summary>
    public class CertificateManagementForm : ModuleForm, IToolStripMergableForm
    {
        public CertificateManagementForm()
        {
            InitializeComponent();
            // Hidden here; the host shows the same toolbar merged into its own.
            toolStrip1.Visible = false;
            // index = CertificateDAO.Query's date kind: 1 created, 2 calibrated, 3 expiry
            cboDateType.Items.AddRange(new string[] { "", CultureManager.Resources["AssetMgr_GeneralInfo_CreateDate"],
                CultureManager.Resources["Calibration_Date"], CultureManager.Resources["AssetMgr_GeneralInfo_DueDate"] });
            // Searches by creation date unless changed.
            cboDateType.SelectedIndex = 1;
            cboType.Items.Add(CultureManager.Resources["All"]);
            cboType.Items.AddRange(EnumHelper.GetEnumAllDescriptionsByResxName(typeof(AssetType), true));
            cboType.SelectedIndex = 0;
            dtStart.Format = dtEnd.Format = DateTimePickerFormat.Custom;
            dtStart.CustomFormat = dtEnd.CustomFormat = GlobalParam.DateFormat;
            // The range starts one month before today.
            dtStart.Value = DateTime.Now.Date.AddMonths(-1);
        }

        public ToolStrip MergedToolStrip
        {
            get { return toolStrip1; }
        }

        public void ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Close and Search work without a selection; every other button returns when nothing
            // is selected.
            if (e.ClickedItem.Equals(tsbClose))
            {
                Close();
            }
            else if (e.ClickedItem.Equals(tsbSearch))
            {
                Search();
            }
            else if (lvCertList.SelectedItems.Count == 0)
            {
                return;
            }
            else if (e.ClickedItem.Equals(tsbDelete))
            {
                if (MyMessageBox.ShowInfo(CultureManager.Resources["Prompt_DeleteBefore"]) != DialogResult.Yes) return;
                List<string> ids = new List<string>();
                foreach (ListViewItem item in lvCertList.SelectedItems)
                    ids.Add(DataConverter.ToString((item.Tag as DataRow)["CertID"]));
                if (!new CertificateDAO().Delete(ids))
                    MessageBox.Show(CultureManager.Resources["Prompt_Deletefail"], CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                Search();
            }
            else
            {
                // open = the .xls again, print = through Excel, PDF = converted
                CertificateData cert = new CertificateDAO().GetCertificate(DataConverter.ToString((lvCertList.SelectedItems[0].Tag as DataRow)["CertID"]));
                // A certificate that can no longer be fetched is silently ignored.
                if (cert == null) return;
                // Only the first selected certificate is built; the second argument is true only
                // for Print, the third false only for PDF.
                CertificateReport.BuildCertificate(cert, e.ClickedItem.Equals(tsbPrint), !e.ClickedItem.Equals(tsbPdf));
            }
        }

        private void Search()
        {
            lvCertList.Items.Clear();
            // Index 0 is "All", passed as -1; otherwise the enum value is looked up from the shown
            // description.
            int assetType = cboType.SelectedIndex > 0 ? (int)EnumHelper.GetValueByResxDescription(typeof(AssetType), cboType.Text) : -1;
            // the end day is included
            DataTable certs = new CertificateDAO().Query(cboDateType.SelectedIndex, dtStart.Value.Date, dtEnd.Value.Date.AddDays(1).AddSeconds(-1),
                txtCertNo.Text.Trim(), assetType, txtAssetNo.Text.Trim(), txtOperator.Text.Trim());
            for (int i = 0; i < certs.Rows.Count; i++)
            {
                DataRow row = certs.Rows[i];
                ListViewItem item = new ListViewItem(new string[] {
                    DataConverter.ToString(row["CertNo"]),
                    DataConverter.ToString(row["AssetNo"]),
                    DataConverter.ToString(row["SerialNumber"]),
                    EnumHelper.GetEnumDescriptionWithResx(typeof(AssetType), ((AssetType)DataConverter.ToInt32(row["AssetType"])).ToString()),
                    DataConverter.ToDateString(row["CalibrationDate"]),
                    DataConverter.ToDateString(row["ExpirationDate"]),
                    EnumHelper.GetEnumDescriptionWithResx(typeof(CalibrationTaskStatus), ((CalibrationTaskStatus)DataConverter.ToInt32(row["AsFoundStatus"])).ToString()),
                    EnumHelper.GetEnumDescriptionWithResx(typeof(CalibrationTaskStatus), ((CalibrationTaskStatus)DataConverter.ToInt32(row["AsLeftStatus"])).ToString()),
                    DataConverter.ToString(row["Operator"]),
                    DataConverter.ToDateString(row["CreateDate"]) });
                // Rows alternate between two background colours by their position in the result.
                item.BackColor = i % 2 == 0 ? GlobalParam.ItemBackColor2 : GlobalParam.AlternativeItemBackColor2;
                // The DataRow is kept so Delete and the export buttons can read CertID.
                item.Tag = row;
                lvCertList.Items.Add(item);
            }
            // The count uses "item" for exactly one row and "items" otherwise, including zero.
            lblCount.Text = string.Format("({0} {1})", certs.Rows.Count, CultureManager.Resources[certs.Rows.Count == 1 ? "item" : "items"]);
        }

        private void CertificateManagementForm_Load(object sender, EventArgs e)
        {
            Search();
        }

        private void CertificateManagementForm_Activated(object sender, EventArgs e)
        {
            ModuleInfo info = Tag as ModuleInfo;
            // Reports the module as active through its ModuleID; does nothing when Tag is not a
            // ModuleInfo.
            if (info != null) ModuleMessageNotification.Instance.UpdateModuleStatus(new ModuleMessage(info.ModuleID));
        }

        private void lvCertList_DoubleClick(object sender, EventArgs e)
        {
            // Routed through the toolbar handler as Open, so an empty selection still does
            // nothing.
            ToolStrip_ItemClicked(toolStrip1, new ToolStripItemClickedEventArgs(tsbOpen));
        }

        #region Windows Form Designer generated code

        private ToolStrip toolStrip1;
        private ToolStripButton tsbSearch;
        private ToolStripButton tsbOpen;
        private ToolStripButton tsbPrint;
        private ToolStripButton tsbPdf;
        private ToolStripButton tsbDelete;
        private ToolStripButton tsbClose;
        private ComboBox cboDateType;
        private DateTimePicker dtStart;
        private DateTimePicker dtEnd;
        private TextBox txtCertNo;
        private ComboBox cboType;
        private TextBox txtAssetNo;
        private TextBox txtOperator;
        private Label lblCount;
        private ListView lvCertList;

        private static ToolStripButton NewButton(string text, Image image)
        {
            return new ToolStripButton(text, image) { TextImageRelation = TextImageRelation.ImageAboveText };
        }

        /// <summary>
        /// Builds the toolbar, a two-column search panel pairing each label with its input, and the
        /// list with its count label above it.
        /// </summary>
        private void InitializeComponent()
        {
            toolStrip1 = new ToolStrip { ImageScalingSize = new Size(32, 32) };
            tsbSearch = NewButton(CultureManager.Resources["Search"], Properties.Resources.search);
            tsbOpen = NewButton(CultureManager.Resources["Open"], Properties.Resources.cert32);
            tsbPrint = NewButton(CultureManager.Resources["Print"], Properties.Resources.cert32);
            tsbPdf = NewButton("PDF", Properties.Resources.cert32);
            tsbDelete = NewButton(CultureManager.Resources["Delete"], Properties.Resources.delete);
            tsbClose = NewButton(CultureManager.Resources["Close"], Properties.Resources.cancel);
            toolStrip1.Items.AddRange(new ToolStripItem[] { tsbSearch, new ToolStripSeparator(), tsbOpen, tsbPrint, tsbPdf, tsbDelete, new ToolStripSeparator(), tsbClose });
            toolStrip1.ItemClicked += new ToolStripItemClickedEventHandler(ToolStrip_ItemClicked);

            cboDateType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
            dtStart = new DateTimePicker { Width = 150 };
            dtEnd = new DateTimePicker { Width = 150 };
            txtCertNo = new TextBox { Width = 150 };
            cboType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
            txtAssetNo = new TextBox { Width = 150 };
            txtOperator = new TextBox { Width = 150 };
            TableLayoutPanel search = new TableLayoutPanel { Dock = DockStyle.Left, ColumnCount = 2, Width = 290, Padding = new Padding(5) };
            string[] labels = { "", "", "", "CertificateNo", "AssetMgr_GeneralInfo_AssetType", "AssetMgr_GeneralInfo_AssetNo", "AssetMgr_GeneralInfo_Operator" };
            Control[] controls = { cboDateType, dtStart, dtEnd, txtCertNo, cboType, txtAssetNo, txtOperator };
            for (int i = 0; i < labels.Length; i++)
            {
                search.Controls.Add(new Label { Text = labels[i].Length == 0 ? "" : CultureManager.Resources[labels[i]], AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                search.Controls.Add(controls[i], 1, i);
            }
            // an empty last row takes the spare height, so the labels stay beside their fields
            search.Controls.Add(new Label(), 0, labels.Length);

            lblCount = new Label { Dock = DockStyle.Top, AutoSize = true };
            lvCertList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true, HideSelection = false };
            foreach (string key in new string[] { "CertificateNo", "AssetMgr_GeneralInfo_AssetNo", "SN2", "AssetMgr_GeneralInfo_AssetType",
                "Calibration_Date", "AssetMgr_GeneralInfo_DueDate", "AsFoundResult", "AsLeftResult", "AssetMgr_GeneralInfo_Operator", "AssetMgr_GeneralInfo_CreateDate" })
            {
                lvCertList.Columns.Add(CultureManager.Resources[key], 110);
            }
            lvCertList.DoubleClick += new EventHandler(lvCertList_DoubleClick);
            Panel listPanel = new Panel { Dock = DockStyle.Fill };
            listPanel.Controls.Add(lvCertList);
            listPanel.Controls.Add(lblCount);

            Text = CultureManager.Resources["CertInformation"];
            ClientSize = new Size(1000, 600);
            Name = "CertificateManagementForm";
            Controls.Add(listPanel);
            Controls.Add(search);
            Controls.Add(toolStrip1);
            Load += new EventHandler(CertificateManagementForm_Load);
            Activated += new EventHandler(CertificateManagementForm_Activated);
        }

        #endregion
    }
}
