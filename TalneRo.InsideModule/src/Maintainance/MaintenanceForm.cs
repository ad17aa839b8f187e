using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using TalneRo.Base;
using TalneRo.Culture;

namespace TalneRo.InsideModule.Maintainance
{
    /// <summary>
    /// The list-and-details layout of the master-data modules (manufacturers, customers,
    /// locations, references, users): a filtered list on the left, one text box per field on the
    /// right, and the Add/Edit/Save/Undo/Delete toolbar that MainForm merges into its own.
    /// Subclasses load, save and delete the rows through their DAO.
    /// </summary>
    public abstract class MaintenanceForm : TalneRo.Base.Module.ModuleForm, IToolStripMergableForm
    {
        protected ToolStrip toolStrip1;
        protected ToolStripButton tsbAdd, tsbEdit, tsbSave, tsbUndo, tsbDelete, tsbExit;
        protected ListBox listBox;
        protected TalneRo.ExPanel.SearchTextbox searchTextbox1;
        protected System.Windows.Forms.Panel pnlContent;
        protected ToolStripStatusLabel tsslCount;
        protected ErrorProvider errorProvider1;
        /// <summary>One box per field, in the order of the labels given to the constructor.</summary>
        protected Control[] fields;
        private IList items = new ArrayList();
        private bool isEdit = false;

        public ToolStrip MergedToolStrip
        {
            get { return toolStrip1; }
        }

        protected MaintenanceForm(string title, Image image, string displayMember, params string[] labels)
        {
            this.Text = title;
            this.ClientSize = new Size(900, 600);
            errorProvider1 = new ErrorProvider();
            errorProvider1.ContainerControl = this;

            toolStrip1 = new ToolStrip();
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.ImageScalingSize = new Size(32, 32);
            tsbAdd = NewButton("Add", Properties.Resources.NewCalibration);
            tsbEdit = NewButton("Edit", Properties.Resources.edit);
            tsbSave = NewButton("Save", Properties.Resources.Save2);
            tsbUndo = NewButton("Undo", Properties.Resources.undo);
            tsbDelete = NewButton("Delete", Properties.Resources.delete);
            tsbExit = NewButton("Exit", Properties.Resources.cancel);
            toolStrip1.ItemClicked += new ToolStripItemClickedEventHandler(ToolStrip_ItemClicked);
            // The toolbar is hidden; MergedToolStrip hands it to the host window.
            toolStrip1.Visible = false;

            pnlContent = new System.Windows.Forms.Panel();
            pnlContent.Dock = DockStyle.Fill;
            pnlContent.AutoScroll = true;
            fields = new Control[labels.Length];
            for (int i = 0; i < labels.Length; i++)
            {
                Label label = new Label();
                label.Text = labels[i];
                label.SetBounds(20, 23 + i * 35, 150, 20);
                TextBox box = new TextBox();
                box.SetBounds(175, 20 + i * 35, 380, 24);
                box.Name = "txt" + i;
                pnlContent.Controls.Add(label);
                pnlContent.Controls.Add(box);
                fields[i] = box;
            }

            TalneRo.ExPanel.Panel pnlList = new TalneRo.ExPanel.Panel();
            pnlList.Text = title;
            pnlList.Dock = DockStyle.Left;
            pnlList.Width = 260;
            pnlList.PanelStyle = TalneRo.ExPanel.PanelStyle.Aqua;
            listBox = new ListBox();
            listBox.Dock = DockStyle.Fill;
            listBox.DisplayMember = displayMember;
            listBox.IntegralHeight = false;
            listBox.SelectedIndexChanged += delegate { ShowSelected(); };
            listBox.DoubleClick += delegate { if (listBox.SelectedIndex >= 0) SetEditStatus(true); };
            searchTextbox1 = new TalneRo.ExPanel.SearchTextbox();
            searchTextbox1.Dock = DockStyle.Top;
            searchTextbox1.SearchTextChanged += delegate { Filter(null); };
            StatusStrip statusStrip1 = new StatusStrip();
            tsslCount = new ToolStripStatusLabel();
            statusStrip1.Items.Add(tsslCount);
            pnlList.Controls.Add(listBox);
            pnlList.Controls.Add(statusStrip1);
            pnlList.Controls.Add(searchTextbox1);

            Label caption = new Label();
            caption.Text = title;
            caption.Font = new Font("Arial", 14F);
            caption.Image = image;
            caption.ImageAlign = ContentAlignment.MiddleLeft;
            caption.TextAlign = ContentAlignment.MiddleCenter;
            caption.Dock = DockStyle.Top;
            caption.Height = 56;

            TalneRo.ExPanel.Splitter splitter1 = new TalneRo.ExPanel.Splitter();
            splitter1.Dock = DockStyle.Left;
            this.Controls.Add(pnlContent);
            this.Controls.Add(splitter1);
            this.Controls.Add(pnlList);
            this.Controls.Add(caption);
            this.Controls.Add(toolStrip1);
            // A module message's Argument holds the ID of the row to open on.
            this.Load += delegate
            {
                TalneRo.IModule.ModuleInfo info = Tag as TalneRo.IModule.ModuleInfo;
                RefreshList(info == null ? null : info.Argument as string);
            };
        }

        protected ToolStripButton NewButton(string text, Image image)
        {
            ToolStripButton button = new ToolStripButton(text, image);
            button.TextImageRelation = TextImageRelation.ImageAboveText;
            toolStrip1.Items.Add(button);
            return button;
        }

        /// <summary>Puts another input control (combo, date picker) in place of field i.</summary>
        protected void SetField(int i, Control control)
        {
            control.Bounds = fields[i].Bounds;
            control.Name = fields[i].Name;
            pnlContent.Controls.Remove(fields[i]);
            pnlContent.Controls.Add(control);
            fields[i] = control;
        }

        /// <summary>Shows the form as a modal dialog with its own toolbar.</summary>
        protected void SetDialogMode()
        {
            toolStrip1.Visible = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>The rows to list, as objects whose displayMember property is the name.</summary>
        protected abstract IList LoadItems();
        protected abstract string GetID(object item);
        /// <summary>The field texts of one row, in label order.</summary>
        protected abstract string[] GetValues(object item);
        /// <summary>Writes the field texts into the row (null item = new row) and returns its ID, or null when the DAO refuses.</summary>
        protected abstract string SaveItem(object item, string[] values);
        protected abstract bool IsRepeated(string id, string name);
        protected abstract bool IsPermitDelete(object item);
        protected abstract bool DeleteItem(object item);

        /// <summary>
        /// The first field is the name: it must be filled in and must not be used by another row.
        /// Subclasses add their own checks.
        /// </summary>
        protected virtual bool ValidInput(object item)
        {
            errorProvider1.Clear();
            string name = fields[0].Text.Trim();
            if (name.Length == 0)
            {
                errorProvider1.SetError(fields[0], CultureManager.Resources["Valid_IsEmpty_Error"]);
                return false;
            }
            if (IsRepeated(item == null ? "" : GetID(item), name))
            {
                errorProvider1.SetError(fields[0], CultureManager.Resources["Valid_Name_Error"]);
                return false;
            }
            return true;
        }

        /// <summary>Reloads the rows and selects the one with the given ID (or the first).</summary>
        public void RefreshList(string id)
        {
            items = LoadItems();
            Filter(id);
        }

        private void Filter(string id)
        {
            listBox.BeginUpdate();
            listBox.Items.Clear();
            string text = searchTextbox1.SearchText.ToLower();
            int sel = 0;
            foreach (object item in items)
            {
                if (listBox.GetItemText(item).ToLower().Contains(text))
                {
                    if (id != null && GetID(item) == id)
                        sel = listBox.Items.Count;
                    listBox.Items.Add(item);
                }
            }
            listBox.EndUpdate();
            listBox.SelectedIndex = listBox.Items.Count > 0 ? sel : -1;
            if (listBox.Items.Count == 0)
                ShowSelected();
            tsslCount.Text = string.Format("{0} {1}", listBox.Items.Count, CultureManager.Resources[listBox.Items.Count == 1 ? "item" : "items"]);
            SetEditStatus(null);
        }

        protected virtual void ShowSelected()
        {
            string[] values = listBox.SelectedItem == null ? new string[fields.Length] : GetValues(listBox.SelectedItem);
            for (int i = 0; i < fields.Length; i++)
            {
                if (!(fields[i] is DateTimePicker) || !string.IsNullOrEmpty(values[i]))
                    fields[i].Text = values[i] ?? "";
            }
        }

        /// <summary>null = browsing; true = editing the selected row; false = adding a row.</summary>
        protected void SetEditStatus(bool? edit)
        {
            errorProvider1.Clear();
            bool editing = edit.HasValue;
            isEdit = edit ?? false;
            pnlContent.Enabled = tsbSave.Enabled = tsbUndo.Enabled = editing;
            listBox.Enabled = searchTextbox1.Enabled = tsbAdd.Enabled = tsbExit.Enabled = !editing;
            tsbEdit.Enabled = tsbDelete.Enabled = !editing && listBox.SelectedIndex >= 0;
            if (editing && !isEdit)
                ClearFields();
            if (editing)
                fields[0].Focus();
        }

        /// <summary>Empties the fields for a new row; combos go to their first entry.</summary>
        protected virtual void ClearFields()
        {
            foreach (Control field in fields)
            {
                if (field is ComboBox)
                    (field as ComboBox).SelectedIndex = (field as ComboBox).Items.Count > 0 ? 0 : -1;
                else if (!(field is DateTimePicker))
                    field.Text = "";
            }
        }

        public void ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == tsbAdd)
                SetEditStatus(false);
            else if (e.ClickedItem == tsbEdit && listBox.SelectedIndex >= 0)
                SetEditStatus(true);
            else if (e.ClickedItem == tsbUndo)
            {
                ShowSelected();
                SetEditStatus(null);
            }
            else if (e.ClickedItem == tsbSave)
                Save();
            else if (e.ClickedItem == tsbDelete && listBox.SelectedIndex >= 0)
                Delete();
            else if (e.ClickedItem == tsbExit)
                Close();
        }

        /// <summary>Validates and saves; the form stays in edit mode when the input is refused.</summary>
        public bool Save()
        {
            object item = isEdit ? listBox.SelectedItem : null;
            if (!ValidInput(item))
                return false;
            string[] values = new string[fields.Length];
            for (int i = 0; i < fields.Length; i++)
                values[i] = fields[i].Text.Trim();
            string id = SaveItem(item, values);
            if (id == null)
            {
                MessageBox.Show(CultureManager.Resources["Prompt_Savefail"], CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            RefreshList(id);
            return true;
        }

        /// <summary>Deletes the selected row after confirmation, unless the DAO forbids it.</summary>
        public bool Delete()
        {
            object item = listBox.SelectedItem;
            if (MyMessageBox.ShowInfo(CultureManager.Resources["Prompt_DeleteBefore"]) != DialogResult.Yes)
                return false;
            if (!IsPermitDelete(item))
            {
                MessageBox.Show(CultureManager.Resources["Prompt_ForbidDelete"], CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            bool deleted = DeleteItem(item);
            if (!deleted)
                MessageBox.Show(CultureManager.Resources["Prompt_Deletefail"], CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
            RefreshList(null);
            return deleted;
        }
    }
}
