/*
 * The asset list is filled from one of two sources: the class tree, which groups by the chosen
 * search mode and can narrow to one asset type, or the custom search fields. isCustomSearch,
 * classifyID and assetTypeNo record which source filled the list, so that RefreshAll after an add,
 * edit or delete and the export repeat the same query. Selecting an asset shows its details and
 * its calibrations, and selecting a calibration shows its basic data and its as-found and as-left
 * results. OpenTask stores a task ID in a static field and sends a message naming the asset. Load,
 * given that asset ID as its argument, then selects the stored task.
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
using TalneRo.DataAccess.Biz;
using TalneRo.IModule;
using TalneRo.InsideModule.Report;
using TalneRo.Module.Base.Message;

namespace TalneRo.InsideModule
{
    /// <summary>
    /// Asset management: the class tree (by manufacturer, customer, location or status), the asset
    /// list, the custom search, the asset's details and its calibrations. Argument = AssetID shows
    /// that asset.
    /// </summary>
    public class AssetMgrForm : ModuleForm, IToolStripMergableForm
    {
        // a calibration to show once the module reopens on its asset (OpenTask)
        private static string pendingTaskID = null;

        // what the list shows, for the export: the tree node, or the custom search (uutID: one asset)
        private bool isCustomSearch = false;
        /// <summary>
        /// Non-empty only while Load runs CustomSearch on the module argument, which narrows the
        /// query to that one asset.
        /// </summary>
        private string uutID = "";
        /// <summary>
        /// Holds the tree selection: the class node's Tag and text and the type node's Tag and
        /// text; an empty assetTypeNo means the whole class.
        /// </summary>
        private string classifyID = "", classifyName = "", assetTypeNo = "", assetTypeName = "";
        /// <summary>
        /// True while LoadClassTree rebuilds the tree, so tvClass_AfterSelect ignores the
        /// selections that the rebuild causes.
        /// </summary>
        private bool loadingTree = false;

        public AssetMgrForm()
        {
            InitializeComponent();
            // Hidden on the form itself; it is handed out through MergedToolStrip.
            toolStrip1.Visible = false;
            foreach (AssetSearchMode mode in new AssetSearchMode[] { AssetSearchMode.ByManufacturer, AssetSearchMode.ByCustomer, AssetSearchMode.ByLocation, AssetSearchMode.AssetStatus })
            {
                // Each item's Key is the enum value as text, which SearchMode parses back; only
                // the shown text is localized.
                cboSearchMode.Items.Add(new KeyValue(((int)mode).ToString(), EnumHelper.GetEnumDescriptionWithResx(typeof(AssetSearchMode), mode.ToString())));
            }
            // The blank first entry means no filter; StatusValue turns a blank status into an
            // empty string.
            cboType.Items.Add("");
            cboType.Items.AddRange(EnumHelper.GetEnumAllDescriptionsByResxName(typeof(AssetType), true));
            cboStatus.Items.Add("");
            cboStatus.Items.AddRange(EnumHelper.GetEnumAllDescriptionsByResxName(typeof(AssetStatus), true));
            // Query and Export receive the SelectedIndex, not the text, so the order of these
            // entries matters; index 0 is the blank entry.
            cboDateType.Items.AddRange(new string[] { "", CultureManager.Resources["Calibration_Date"], CultureManager.Resources["AssetMgr_GeneralInfo_LastUpdateDate"] });
            cboDateType.SelectedIndex = 0;
            dtStart.Format = dtEnd.Format = DateTimePickerFormat.Custom;
            dtStart.CustomFormat = dtEnd.CustomFormat = GlobalParam.DateFormat;
            dtStart.Value = DateTime.Now.Date.AddMonths(-1);
        }

        public ToolStrip MergedToolStrip
        {
            get { return toolStrip1; }
        }

        /// <summary>
        /// Opens the asset management on the calibration's asset and shows that calibration.
        /// </summary>
        public static void OpenTask(string taskID)
        {
            // Does nothing when the task or its asset can't be found; pendingTaskID is set before
            // the message is sent so that Load can read it.
            NewCalibrationTask task = new NewTaskDAO().GetTaskByID(taskID);
            if (task == null || task.Asset == null) return;
            pendingTaskID = taskID;
            ModuleMessageNotification.Instance.SendMsg(new ModuleMessage("AssetManage", task.Asset.AssetID));
        }

        private AssetSearchMode SearchMode
        {
            // Needs a selected item; Load sets index 0 before anything reads this.
            get { return (AssetSearchMode)int.Parse((cboSearchMode.SelectedItem as KeyValue).Key); }
        }

        private void LoadClassTree()
        {
            // Mono selects another node while the tree is rebuilt: that must not change the list
            loadingTree = true;
            tvClass.Nodes.Clear();
            // Each row adds one type node under the class node keyed by its ID, so rows (M1, type
            // 0) and (M1, type 2) give one node M1 with two children, named from the first of
            // those rows.
            DataTable classes = AssetDAO.GetClassData(SearchMode);
            for (int i = 0; classes != null && i < classes.Rows.Count; i++)
            {
                DataRow row = classes.Rows[i];
                string id = DataConverter.ToString(row["ID"]);
                TreeNode classNode = tvClass.Nodes[id];
                if (classNode == null)
                {
                    // The GlobalParam.Unknown ID shows the localized Unknown text instead of the
                    // row's Name.
                    string name = id == GlobalParam.Unknown ? CultureManager.Resources["Unknown"] : DataConverter.ToString(row["Name"]);
                    classNode = tvClass.Nodes.Add(id, name);
                    classNode.Tag = id;
                }
                AssetType type = (AssetType)DataConverter.ToInt32(row["AssetType"]);
                TreeNode typeNode = classNode.Nodes.Add(EnumHelper.GetEnumDescriptionWithResx(typeof(AssetType), type.ToString()));
                // Class nodes carry the ID and type nodes carry the enum value as text;
                // tvClass_AfterSelect tells them apart by their Parent.
                typeNode.Tag = ((int)type).ToString();
            }
            tvClass.ExpandAll();
            // the node the list shows stays selected
            TreeNode node = tvClass.Nodes[classifyID];
            if (node != null && assetTypeNo.Length > 0)
            {
                foreach (TreeNode typeNode in node.Nodes)
                {
                    if (assetTypeNo.Equals(typeNode.Tag)) { node = typeNode; break; }
                }
            }
            tvClass.SelectedNode = node;
            loadingTree = false;
        }

        private void ShowAssets(TalneRoDataSet.T_AssetDataTable assets)
        {
            lvAssets.Items.Clear();
            ClearDetails();
            for (int i = 0; i < assets.Count; i++)
            {
                TalneRoDataSet.T_AssetRow row = assets[i];
                ListViewItem item = new ListViewItem(new string[] {
                    row.AssetNo,
                    row.AssetName,
                    EnumHelper.GetEnumDescriptionWithResx(typeof(AssetType), ((AssetType)row.AssetType).ToString()),
                    row.IsSerialNumberNull() ? "" : row.SerialNumber,
                    row.DueDate.ToString(GlobalParam.DateFormat),
                    EnumHelper.GetEnumDescriptionWithResx(typeof(AssetStatus), ((AssetStatus)row.GaugeStatus).ToString()) });
                // Rows alternate between the two GlobalParam colors by index.
                item.BackColor = i % 2 == 0 ? GlobalParam.ItemBackColor2 : GlobalParam.AlternativeItemBackColor2;
                // AssetDAO.Delete reads the rows from the items' Tag
                item.Tag = row;
                lvAssets.Items.Add(item);
            }
            // Example: one asset gives (1 item) with the localized word; Export is enabled only
            // when there are rows.
            lblCount.Text = string.Format("({0} {1})", assets.Count, CultureManager.Resources[assets.Count == 1 ? "item" : "items"]);
            tsbExport.Enabled = assets.Count > 0;
            // Selecting the first row raises lvAssets_SelectedIndexChanged, which fills the
            // details.
            if (assets.Count > 0) lvAssets.Items[0].Selected = true;
        }

        private void CustomSearch()
        {
            isCustomSearch = true;
            // Marks the custom search as the list source before querying, so that RefreshAll and
            // Export repeat it; the status is passed as its enum value.
            ShowAssets(new AssetDAO().Query(cboType.Text, txtName.Text.Trim(), txtAssetNo.Text.Trim(), StatusValue(),
                null, null, null, null, cboDateType.SelectedIndex, dtStart.Value, dtEnd.Value, uutID));
        }

        private string StatusValue()
        {
            if (cboStatus.Text.Length == 0) return "";
            // Maps the localized text back to its AssetStatus value and returns that value's
            // number as text.
            return ((int)EnumHelper.GetValueByResxDescription(typeof(AssetStatus), cboStatus.Text)).ToString();
        }

        private void ClearDetails()
        {
            lvAssetInfo.Items.Clear();
            lvTasks.Items.Clear();
            lvCalBasic.Items.Clear();
            lvAsFound.Items.Clear();
            lvAsLeft.Items.Clear();
        }

        private Asset SelectedAsset()
        {
            if (lvAssets.SelectedItems.Count == 0) return null;
            // Only the first selected item feeds the details and editing, though the list allows
            // several; Delete takes all selected items.
            return new AssetDAO().ConvertToObject(lvAssets.SelectedItems[0].Tag as TalneRoDataSet.T_AssetRow);
        }

        /// <summary>
        /// Reloads the tree and the list after a change, keeping the current list source.
        /// </summary>
        private void RefreshAll()
        {
            // LoadClassTree reselects the node without reloading, so the list is refilled here
            // from its last source; when there is no source, the list is emptied.
            LoadClassTree();
            if (isCustomSearch) CustomSearch();
            else if (classifyID.Length > 0) ShowAssets(new AssetDAO().GetAsset(classifyID, assetTypeNo, SearchMode));
            else lvAssets.Items.Clear();
        }

        public void ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Read before the branch, so Edit, Copy and Delete are ignored when nothing is
            // selected.
            Asset asset = SelectedAsset();
            if (e.ClickedItem.Equals(tsbClose))
            {
                Close();
            }
            else if (e.ClickedItem.Equals(tsbAdd))
            {
                if (new frmUUTWizard().ShowDialog() == DialogResult.OK) RefreshAll();
            }
            else if ((e.ClickedItem.Equals(tsbEdit) || e.ClickedItem.Equals(tsbCopy)) && asset != null)
            {
                // The second argument is true for Copy and false for Edit; the list refreshes only
                // when the wizard returns OK.
                if (new frmUUTWizard(asset, e.ClickedItem.Equals(tsbCopy)).ShowDialog() == DialogResult.OK) RefreshAll();
            }
            else if (e.ClickedItem.Equals(tsbDelete) && asset != null)
            {
                // The first prompt confirms the delete; the second only decides whether the
                // asset's calibration data is deleted too.
                if (MyMessageBox.ShowInfo(CultureManager.Resources["Prompt_DeleteBefore"]) != DialogResult.Yes) return;
                bool deleteCalData = MyMessageBox.ShowInfo(CultureManager.Resources["AssetMgr_DeleteCalDataPrompt"]) == DialogResult.Yes;
                // Delete receives all selected items and reads their rows from each Tag; the list
                // refreshes even after a failure.
                if (!new AssetDAO().Delete(lvAssets.SelectedItems, deleteCalData))
                {
                    MessageBox.Show(CultureManager.Resources["Prompt_Deletefail"], CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                RefreshAll();
            }
            else if (e.ClickedItem.Equals(tsbExport) && lvAssets.Items.Count > 0)
            {
                // Export repeats the list's source: the custom search with the same field values
                // plus the status text, or the tree node's IDs and names.
                if (isCustomSearch)
                    AssetReport.Export(cboType.Text, txtName.Text.Trim(), txtAssetNo.Text.Trim(), StatusValue(), null, null, null, null,
                        cboStatus.Text, cboDateType.SelectedIndex, dtStart.Value, dtEnd.Value, uutID);
                else
                    AssetReport.Export(SearchMode, classifyID, assetTypeNo, classifyName, assetTypeName);
            }
        }

        #region Event

        private void AssetMgrForm_Load(object sender, EventArgs e)
        {
            // Raises cboSearchMode_SelectedIndexChanged, so the tree is loaded before the argument
            // is handled.
            cboSearchMode.SelectedIndex = 0;
            ModuleInfo info = Tag as ModuleInfo;
            if (info != null && info.Argument != null)
            {
                // one asset, by its ID
                uutID = info.Argument.ToString();
                // ShowAssets selects the first asset, which fills lvTasks before the pending task
                // is looked for.
                CustomSearch();
                // Cleared at once so that a later Search click runs without the one-asset
                // restriction.
                uutID = "";
                if (pendingTaskID != null)
                {
                    tabDetails.SelectedTab = tabCalibration;
                    foreach (ListViewItem item in lvTasks.Items)
                    {
                        // Task items carry the TaskID as their Tag; a match selects the item and
                        // shows its data.
                        if (pendingTaskID.Equals(item.Tag)) item.Selected = true;
                    }
                }
            }
            // Always cleared, so a later opening without OpenTask doesn't reuse an old task.
            pendingTaskID = null;
        }

        private void AssetMgrForm_Activated(object sender, EventArgs e)
        {
            ModuleInfo info = Tag as ModuleInfo;
            if (info != null) ModuleMessageNotification.Instance.UpdateModuleStatus(new ModuleMessage(info.ModuleID));
        }

        private void cboSearchMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadClassTree();
        }

        private void tvClass_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (loadingTree) return;
            isCustomSearch = false;
            // Example: clicking type node 2 under M1 gives classifyID M1 and assetTypeNo 2, while
            // clicking M1 itself gives an empty assetTypeNo.
            TreeNode classNode = e.Node.Parent ?? e.Node;
            classifyID = classNode.Tag.ToString();
            classifyName = classNode.Text;
            assetTypeNo = e.Node.Parent == null ? "" : e.Node.Tag.ToString();
            assetTypeName = e.Node.Parent == null ? "" : e.Node.Text;
            ShowAssets(new AssetDAO().GetAsset(classifyID, assetTypeNo, SearchMode));
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            CustomSearch();
        }

        private void lvAssets_SelectedIndexChanged(object sender, EventArgs e)
        {
            Asset asset = SelectedAsset();
            ClearDetails();
            if (asset == null) return;
            AssetListViewer.Show(lvAssetInfo, asset);
            // Each calibration item shows its date and operator and keeps its TaskID in Tag for
            // lvTasks_SelectedIndexChanged and Load.
            TalneRoDataSet.T_CalibrationDataDataTable tasks = new NewTaskDAO().GetTasksByAssetID(asset.AssetID);
            foreach (TalneRoDataSet.T_CalibrationDataRow row in tasks)
            {
                ListViewItem item = new ListViewItem(new string[] { row.LastUpdateDate.ToString(GlobalParam.DateTimeFormat), row.Operator });
                item.Tag = row.TaskID;
                lvTasks.Items.Add(item);
            }
        }

        private void lvTasks_SelectedIndexChanged(object sender, EventArgs e)
        {
            lvCalBasic.Items.Clear();
            lvAsFound.Items.Clear();
            lvAsLeft.Items.Clear();
            if (lvTasks.SelectedItems.Count == 0) return;
            // Reloads the full task by its ID; nothing is shown if the task no longer exists.
            NewCalibrationTask task = new NewTaskDAO().GetTaskByID(lvTasks.SelectedItems[0].Tag.ToString());
            if (task == null) return;
            CalibrationBasicListViewer.Show(lvCalBasic, task);
            if (task.AsFoundData != null) CalibrationDataListViewer.Show(lvAsFound, task.AsFoundData);
            if (task.AsLeftData != null) CalibrationDataListViewer.Show(lvAsLeft, task.AsLeftData);
        }

        private void lvAssets_DoubleClick(object sender, EventArgs e)
        {
            // Acts as Edit, so it does nothing when no asset is selected.
            ToolStrip_ItemClicked(toolStrip1, new ToolStripItemClickedEventArgs(tsbEdit));
        }

        #endregion Event

        #region Windows Form Designer generated code

        private ToolStrip toolStrip1;
        private ToolStripButton tsbAdd;
        private ToolStripButton tsbEdit;
        private ToolStripButton tsbCopy;
        private ToolStripButton tsbDelete;
        private ToolStripButton tsbExport;
        private ToolStripButton tsbClose;
        private ComboBox cboSearchMode;
        private TreeView tvClass;
        private ComboBox cboType;
        private TextBox txtName;
        private TextBox txtAssetNo;
        private ComboBox cboStatus;
        private ComboBox cboDateType;
        private DateTimePicker dtStart;
        private DateTimePicker dtEnd;
        private Button btnSearch;
        private Label lblCount;
        private ListView lvAssets;
        private TabControl tabDetails;
        private TabPage tabAsset;
        private TabPage tabCalibration;
        private ListView lvAssetInfo;
        private ListView lvTasks;
        private ListView lvCalBasic;
        private ListView lvAsFound;
        private ListView lvAsLeft;

        private static ListView NewListView()
        {
            // HideSelection false keeps the selected rows visible while another control has focus.
            return new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true, HideSelection = false };
        }

        private static ToolStripButton NewButton(string text, Image image)
        {
            return new ToolStripButton(text, image) { TextImageRelation = TextImageRelation.ImageAboveText };
        }

        /// <summary>
        /// Builds every control in code and wires its events; CultureManager supplies each caption.
        /// </summary>
        private void InitializeComponent()
        {
            toolStrip1 = new ToolStrip { ImageScalingSize = new Size(32, 32) };
            tsbAdd = NewButton(CultureManager.Resources["Add"], Properties.Resources.add1);
            tsbEdit = NewButton(CultureManager.Resources["Edit"], Properties.Resources.edit);
            tsbCopy = NewButton(CultureManager.Resources["Copy"], Properties.Resources.add16);
            tsbDelete = NewButton(CultureManager.Resources["Delete"], Properties.Resources.delete);
            tsbExport = NewButton(CultureManager.Resources["Export"], Properties.Resources.export);
            tsbClose = NewButton(CultureManager.Resources["Close"], Properties.Resources.cancel);
            tsbExport.Enabled = false;
            toolStrip1.Items.AddRange(new ToolStripItem[] { tsbAdd, tsbEdit, tsbCopy, tsbDelete, new ToolStripSeparator(), tsbExport, new ToolStripSeparator(), tsbClose });
            toolStrip1.ItemClicked += new ToolStripItemClickedEventHandler(ToolStrip_ItemClicked);

            // left: class tree over the custom search
            cboSearchMode = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            cboSearchMode.SelectedIndexChanged += new EventHandler(cboSearchMode_SelectedIndexChanged);
            tvClass = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            tvClass.AfterSelect += new TreeViewEventHandler(tvClass_AfterSelect);
            cboType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
            txtName = new TextBox { Width = 150 };
            txtAssetNo = new TextBox { Width = 150 };
            cboStatus = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
            cboDateType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
            dtStart = new DateTimePicker { Width = 150 };
            dtEnd = new DateTimePicker { Width = 150 };
            btnSearch = new Button { Text = CultureManager.Resources["Search"], Width = 100 };
            btnSearch.Click += new EventHandler(btnSearch_Click);
            TableLayoutPanel search = new TableLayoutPanel { Dock = DockStyle.Bottom, ColumnCount = 2, AutoSize = true };
            string[] labels = { "AssetMgr_GeneralInfo_AssetType", "AssetMgr_GeneralInfo_AssetName", "AssetMgr_GeneralInfo_AssetNo",
                "AssetMgr_GeneralInfo_AssetStatus", "Calibration_Date", "", "" };
            Control[] controls = { cboType, txtName, txtAssetNo, cboStatus, cboDateType, dtStart, dtEnd };
            for (int i = 0; i < labels.Length; i++)
            {
                search.Controls.Add(new Label { Text = labels[i].Length == 0 ? "" : CultureManager.Resources[labels[i]], AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                search.Controls.Add(controls[i], 1, i);
            }
            search.Controls.Add(btnSearch, 1, labels.Length);

            // right: asset list over the details
            lblCount = new Label { Dock = DockStyle.Top, AutoSize = true };
            lvAssets = NewListView();
            lvAssets.MultiSelect = true;
            foreach (string key in new string[] { "AssetMgr_GeneralInfo_AssetNo", "AssetMgr_GeneralInfo_AssetName", "AssetMgr_GeneralInfo_AssetType",
                "SN2", "AssetMgr_GeneralInfo_DueDate", "AssetMgr_GeneralInfo_AssetStatus" })
            {
                lvAssets.Columns.Add(CultureManager.Resources[key], 130);
            }
            lvAssets.SelectedIndexChanged += new EventHandler(lvAssets_SelectedIndexChanged);
            lvAssets.DoubleClick += new EventHandler(lvAssets_DoubleClick);
            lvAssetInfo = NewListView();
            lvCalBasic = NewListView();
            // AssetListViewer and CalibrationBasicListViewer fill three columns: blank, label, value
            foreach (ListView view in new ListView[] { lvAssetInfo, lvCalBasic })
            {
                view.HeaderStyle = ColumnHeaderStyle.None;
                view.Columns.Add("", 20);
                view.Columns.Add("", 220);
                view.Columns.Add("", 320);
            }
            lvTasks = NewListView();
            lvTasks.MultiSelect = false;
            lvTasks.Columns.Add(CultureManager.Resources["Calibration_Date"], 160);
            lvTasks.Columns.Add(CultureManager.Resources["AssetMgr_GeneralInfo_Operator"], 100);
            lvTasks.SelectedIndexChanged += new EventHandler(lvTasks_SelectedIndexChanged);
            lvAsFound = NewListView();
            lvAsLeft = NewListView();

            TabControl calTabs = new TabControl { Dock = DockStyle.Fill };
            foreach (KeyValuePair<string, ListView> page in new Dictionary<string, ListView> {
                { "CalibrationInformation", lvCalBasic }, { "AsFound", lvAsFound }, { "AsLeft", lvAsLeft } })
            {
                TabPage tab = new TabPage(CultureManager.Resources[page.Key]);
                tab.Controls.Add(page.Value);
                calTabs.TabPages.Add(tab);
            }
            SplitContainer calSplit = new SplitContainer { Size = new Size(1000, 650), SplitterDistance = 280, FixedPanel = FixedPanel.Panel1, Dock = DockStyle.Fill };
            calSplit.Panel1.Controls.Add(lvTasks);
            calSplit.Panel2.Controls.Add(calTabs);

            tabDetails = new TabControl { Dock = DockStyle.Fill };
            tabAsset = new TabPage(CultureManager.Resources["AssetInfomation"]);
            tabAsset.Controls.Add(lvAssetInfo);
            tabCalibration = new TabPage(CultureManager.Resources["CalibrationData"]);
            tabCalibration.Controls.Add(calSplit);
            tabDetails.TabPages.AddRange(new TabPage[] { tabAsset, tabCalibration });

            SplitContainer rightSplit = new SplitContainer { Size = new Size(1000, 650), Orientation = Orientation.Horizontal, SplitterDistance = 280, Dock = DockStyle.Fill };
            rightSplit.Panel1.Controls.Add(lvAssets);
            rightSplit.Panel1.Controls.Add(lblCount);
            rightSplit.Panel2.Controls.Add(tabDetails);

            SplitContainer mainSplit = new SplitContainer { Size = new Size(1000, 650), SplitterDistance = 300, FixedPanel = FixedPanel.Panel1, Dock = DockStyle.Fill };
            mainSplit.Panel1.Controls.Add(tvClass);
            mainSplit.Panel1.Controls.Add(search);
            mainSplit.Panel1.Controls.Add(cboSearchMode);
            mainSplit.Panel2.Controls.Add(rightSplit);

            Text = CultureManager.Resources["AssetInfomation"];
            ClientSize = new Size(1000, 650);
            Name = "AssetMgrForm";
            Controls.Add(mainSplit);
            Controls.Add(toolStrip1);
            Load += new EventHandler(AssetMgrForm_Load);
            Activated += new EventHandler(AssetMgrForm_Activated);
        }

        #endregion
    }
}
