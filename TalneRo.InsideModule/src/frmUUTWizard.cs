/*
 * Creates, edits or copies assets. A null asset means new assets; an asset with copy false is
 * edited in place; with copy true its data becomes new assets under numbers typed by the user. The
 * constructor fills the lookup combo boxes and fills the fields from the asset. btnOK checks, in
 * order, the model, the asset numbers and name, the demo limit and duplicate numbers. It then
 * resolves manufacturer, customer and location to IDs, creating a record for any name that is new.
 * It saves with Update when there is one number and with CopyAsset when there are several. The
 * dialog closes with OK only after a successful save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TalneRo.Base;
using TalneRo.BizModel;
using TalneRo.Culture;
using TalneRo.DataAccess;

namespace TalneRo.InsideModule
{
    /// <summary>
    /// Adds one asset per asset number given (the welcome page's add-asset button), edits one asset,
    /// or copies an asset under new asset numbers.
    /// </summary>
    public class frmUUTWizard : FormBase
    {
        /// <summary>
        /// The asset passed in; it is the object written to when editing.
        /// </summary>
        private Asset editAsset = null;
        private bool isCopy = false;
        /// <summary>
        /// The chosen model; btnOK refuses to save while it is null.
        /// </summary>
        private Model model = null;

        public frmUUTWizard()
            : this(null, false)
        {
        }

        /// <summary>
        /// asset null: new assets; copy false: edit the asset; copy true: new assets from its data.
        /// </summary>
        public frmUUTWizard(Asset asset, bool copy)
        {
            editAsset = asset;
            isCopy = copy;
            InitializeComponent();
            // Only new and copy modes accept several numbers, one per line; editing keeps a single
            // line.
            txtAssetNo.Multiline = editAsset == null || isCopy;
            // Status is chosen by its resource description, and on save the text is turned back
            // into the enum value.
            cboStatus.Items.AddRange(EnumHelper.GetEnumAllDescriptionsByResxName(typeof(AssetStatus), true));
            FillCombo(cboManufacturer, new ManufacturersDAO().GetAllManufacturers(), "ManufacturerID", "ManufacturerName");
            FillCombo(cboCustomer, new CustomerDAO().GetAllCustomers(), "CustomerID", "Name");
            FillCombo(cboLocation, new LocationDAO().GetAllLocations(), "ID", "Name");
            dtDueDate.Format = DateTimePickerFormat.Custom;
            dtDueDate.CustomFormat = GlobalParam.DateFormat;

            Asset source = editAsset;
            // New assets default to in service and due today.
            if (source == null)
            {
                cboStatus.Text = EnumHelper.GetEnumDescriptionWithResx(typeof(AssetStatus), AssetStatus.InService.ToString());
                dtDueDate.Value = DateTime.Now.Date;
                return;
            }
            model = source.Model;
            txtModel.Text = model == null ? "" : model.Name;
            txtAssetName.Text = source.AssetName;
            // A copy starts with no asset number, so new numbers have to be typed.
            txtAssetNo.Text = isCopy ? "" : source.AssetNo;
            txtSerialNumber.Text = source.SerialNumber;
            if (source.Manufacturer != null) cboManufacturer.Text = source.Manufacturer.ManufacturerName;
            if (source.Customer != null) cboCustomer.Text = source.Customer.Name;
            if (source.Location != null) cboLocation.Text = source.Location.Name;
            cboStatus.Text = EnumHelper.GetEnumDescriptionWithResx(typeof(AssetStatus), source.AssetStatus.ToString());
            dtDueDate.Value = source.DueDate;
        }

        private static void FillCombo(ComboBox combo, DataTable table, string idColumn, string nameColumn)
        {
            foreach (DataRow row in table.Rows)
            {
                string id = DataConverter.ToString(row[idColumn]);
                // "Unknown" stands for no choice: an empty box saves it
                if (id != GlobalParam.Unknown) combo.Items.Add(new KeyValue(id, DataConverter.ToString(row[nameColumn])));
            }
        }

        /// <summary>
        /// The ID of the item whose text is in the box; a new name is added first; empty is Unknown.
        /// </summary>
        private static string GetID(ComboBox combo, Func<string, string> create)
        {
            // The text is trimmed, then compared exactly with each item's name; for example, "
            // Acme " matches an item named "Acme". An unmatched name goes to create, and the ID it
            // returns is used.
            string text = combo.Text.Trim();
            if (text.Length == 0) return GlobalParam.Unknown;
            foreach (KeyValue item in combo.Items)
            {
                if (item.Value == text) return item.Key;
            }
            return create(text);
        }

        private void btnModel_Click(object sender, EventArgs e)
        {
            frmModels frm = new frmModels(true, model);
            // Only a Yes result that carries a model is taken; an empty asset name is then filled
            // with the model name.
            if (frm.ShowDialog() == DialogResult.Yes && frm.SelectedModel != null)
            {
                model = frm.SelectedModel;
                txtModel.Text = model.Name;
                if (txtAssetName.Text.Trim().Length == 0) txtAssetName.Text = model.Name;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Edit mode is the only mode that changes an existing asset; new and copy both produce
            // new assets.
            bool isEdit = editAsset != null && !isCopy;
            if (model == null)
            {
                MessageBox.Show(CultureManager.Resources["Model_SelectPrompt"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            List<string> assetNos = new List<string>();
            // Lines are trimmed, blank lines are dropped and repeats are kept once in first-seen
            // order, so "A1", "", " A1 ", "A2" gives [A1, A2].
            foreach (string line in txtAssetNo.Lines)
            {
                if (line.Trim().Length > 0 && !assetNos.Contains(line.Trim())) assetNos.Add(line.Trim());
            }
            if (assetNos.Count == 0 || txtAssetName.Text.Trim().Length == 0)
            {
                MessageBox.Show(CultureManager.Resources["Valid_IsEmpty_Error"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                (assetNos.Count == 0 ? txtAssetNo : txtAssetName).Focus();
                return;
            }

            AssetDAO dao = new AssetDAO();
            // In demo deployments, new or copied assets are refused when the stored count plus the
            // numbers to add would exceed the demo maximum; edits skip this check.
            if (SoftwareService.DeployVersion == DeployVersionEnum.Demo && !isEdit
                && dao.GetCount() + assetNos.Count > GlobalParam.Demo_Max_Assets)
            {
                MessageBox.Show(CultureManager.Resources["DemoLimitInfo"], "TalneRo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // An edit checks only its one number against other assets; new and copy modes check
            // the whole list and get back the numbers already in use.
            List<string> repeated = isEdit
                ? (dao.IsRepeatedAsset(editAsset.AssetID, assetNos[0]) ? assetNos : new List<string>())
                : dao.IsRepeatAssetNo(assetNos);
            if (repeated.Count > 0)
            {
                MessageBox.Show(string.Format(CultureManager.Resources["AssetNoRepeated"], string.Join(", ", repeated.ToArray())),
                    CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtAssetNo.Focus();
                return;
            }

            // Editing writes into the object that was passed in; new and copy modes get a fresh ID
            // and creation date.
            Asset asset = isEdit ? editAsset : new Asset();
            if (!isEdit)
            {
                asset.AssetID = TalneRoGuid.NewGuid();
                asset.CreateDate = DateTime.Now;
            }
            asset.Model = model;
            asset.AssetType = model.AssetType;
            asset.AssetName = txtAssetName.Text.Trim();
            // The first number is used here; with several numbers, CopyAsset receives the full
            // list.
            asset.AssetNo = assetNos[0];
            asset.SerialNumber = txtSerialNumber.Text.Trim();
            asset.AssetStatus = (AssetStatus)EnumHelper.GetValueByResxDescription(typeof(AssetStatus), cboStatus.Text);
            asset.DueDate = dtDueDate.Value.Date;
            // GetID may create a manufacturer, customer or location before the asset itself is
            // saved.
            asset.Manufacturer = new ManufacturersDAO().GetManufacturer(
                GetID(cboManufacturer, name => new ManufacturersDAO().CreateManufacturer(name).ManufacturerID));
            asset.Customer = new CustomerDAO().GetCustomer(
                GetID(cboCustomer, name => new CustomerDAO().CreateCustomer(name).CustomerID));
            asset.Location = new LocationDAO().GetLocation(
                GetID(cboLocation, name => new LocationDAO().CreateLocation(name).ID));

            // Update is used whenever there is exactly one number, whether the mode is new, copy
            // or edit; two or more numbers go to CopyAsset.
            bool saved = assetNos.Count == 1 ? dao.Update(asset) : dao.CopyAsset(asset, assetNos);
            if (!saved)
            {
                MessageBox.Show(CultureManager.Resources["Prompt_Savefail"], CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        #region Windows Form Designer generated code

        private TextBox txtModel;
        private Button btnModel;
        private TextBox txtAssetName;
        private TextBox txtAssetNo;
        private TextBox txtSerialNumber;
        private ComboBox cboManufacturer;
        private ComboBox cboCustomer;
        private ComboBox cboLocation;
        private ComboBox cboStatus;
        private DateTimePicker dtDueDate;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Each label sits in column 0 and its control in column 1 of the table docked at the top,
        /// with the buttons docked at the bottom; the labels and controls arrays must stay the same
        /// length and in the same order.
        /// </summary>
        private void InitializeComponent()
        {
            txtModel = new TextBox { ReadOnly = true, Width = 250 };
            btnModel = new Button { Text = "...", Width = 40 };
            txtAssetName = new TextBox { Width = 300 };
            txtAssetNo = new TextBox { Width = 300, Height = 90, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };
            txtSerialNumber = new TextBox { Width = 300 };
            cboManufacturer = new ComboBox { Width = 300 };
            cboCustomer = new ComboBox { Width = 300 };
            cboLocation = new ComboBox { Width = 300 };
            cboStatus = new ComboBox { Width = 300, DropDownStyle = ComboBoxStyle.DropDownList };
            dtDueDate = new DateTimePicker { Width = 300 };
            btnOK = new Button { Text = CultureManager.Resources["FinishButtonText"], Width = 100 };
            btnCancel = new Button { Text = CultureManager.Resources["CancelButtonText"], Width = 100, DialogResult = DialogResult.Cancel };
            btnModel.Click += new EventHandler(btnModel_Click);
            btnOK.Click += new EventHandler(btnOK_Click);

            FlowLayoutPanel modelPanel = new FlowLayoutPanel { AutoSize = true, Margin = Padding.Empty };
            modelPanel.Controls.AddRange(new Control[] { txtModel, btnModel });
            FlowLayoutPanel buttonPanel = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft };
            buttonPanel.Controls.AddRange(new Control[] { btnCancel, btnOK });

            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true, Padding = new Padding(10) };
            string[] labels = { "Model", "AssetMgr_GeneralInfo_AssetName", "AssetMgr_GeneralInfo_AssetNo", "SN2",
                "AssetMgr_GeneralInfo_Manufacturer", "AssetMgr_GeneralInfo_Customer", "AssetMgr_GeneralInfo_Location",
                "AssetMgr_GeneralInfo_AssetStatus", "AssetMgr_GeneralInfo_DueDate" };
            Control[] controls = { modelPanel, txtAssetName, txtAssetNo, txtSerialNumber, cboManufacturer, cboCustomer, cboLocation, cboStatus, dtDueDate };
            for (int i = 0; i < labels.Length; i++)
            {
                table.Controls.Add(new Label { Text = CultureManager.Resources[labels[i]], AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                table.Controls.Add(controls[i], 1, i);
            }

            Text = CultureManager.Resources["AssetInfomation"];
            ClientSize = new Size(520, 480);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = null;
            CancelButton = btnCancel;
            Controls.Add(table);
            Controls.Add(buttonPanel);
        }

        #endregion
    }
}
