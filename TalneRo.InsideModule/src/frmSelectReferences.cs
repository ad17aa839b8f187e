/*
 * Lets the user check the references used and choose how many decimals reference values get. The
 * constructor loads every reference through ReferenceDAO. It checks the rows whose ReferenceID
 * matches one in currentReferences. Pressing finish with at least one row checked copies the
 * checked references into SelectedReferences and the spin box value into ReferenceDecimalDigits,
 * then closes with OK. A caller should read both properties only after an OK result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TalneRo.BizModel;
using TalneRo.Culture;
using TalneRo.DataAccess;

namespace TalneRo.InsideModule
{
    /// <summary>
    /// Picks the references (T_References) a calibration or certificate used, and the number of
    /// decimals of the reference values. The references passed in start checked.
    /// </summary>
    public class frmSelectReferences : Form
    {
        private ListView lvReferences = new ListView();
        private NumericUpDown nudDecimals = new NumericUpDown();

        /// <summary>
        /// Empty unless finish is accepted; it then holds the objects loaded for the list rows, not
        /// the ones passed in.
        /// </summary>
        public List<Reference> SelectedReferences { get; private set; }
        /// <summary>
        /// Holds the passed value, unclamped, until finish; it then takes the spin box value, which
        /// is between 0 and 7.
        /// </summary>
        public int ReferenceDecimalDigits { get; private set; }

        public frmSelectReferences(List<Reference> currentReferences, int decimalDigits, bool showDecimalDigits)
        {
            SelectedReferences = new List<Reference>();
            ReferenceDecimalDigits = decimalDigits;
            this.Text = CultureManager.Resources["Reference"];
            this.StartPosition = FormStartPosition.CenterParent;
            this.Size = new Size(760, 460);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;

            lvReferences.SetBounds(12, 12, 720, 340);
            lvReferences.View = View.Details;
            lvReferences.CheckBoxes = true;
            lvReferences.FullRowSelect = true;
            foreach (string key in new[] { "ID", "AssetMgr_GeneralInfo_Manufacturer", "Model", "SN2", "CertificateNo", "Calibration_Date", "AssetMgr_ModelInfo_Accuracy" })
                lvReferences.Columns.Add(CultureManager.Resources[key] ?? key, 100);
            List<Reference> all = new List<Reference>();
            ReferenceDAO dao = new ReferenceDAO();
            // Each ID in the table is loaded as a full Reference with its own DAO call.
            foreach (DataRow row in dao.GetAllReferences().Rows)
                all.Add(dao.GetReference(row["ReferenceID"].ToString()));
            ReferenceListViewer.Show(lvReferences, all);
            // Matching is by ReferenceID, not by object identity; a null currentReferences leaves
            // every row unchecked.
            foreach (ListViewItem item in lvReferences.Items)
                item.Checked = currentReferences != null && currentReferences.Exists(r => r.ReferenceID == ((Reference)item.Tag).ReferenceID);

            Label lblDecimals = new Label();
            lblDecimals.Text = CultureManager.Resources["Data"];
            lblDecimals.AutoSize = true;
            lblDecimals.Location = new Point(12, 372);
            nudDecimals.SetBounds(120, 368, 60, 24);
            nudDecimals.Maximum = 7;
            // Clamped because a NumericUpDown throws when given a value outside its range; for
            // example, 9 becomes 7 and -1 becomes 0.
            nudDecimals.Value = Math.Max(0, Math.Min(7, decimalDigits));
            // When hidden, the spin box still holds the clamped value and finish returns it, so a
            // caller passing 9 gets 7 back.
            lblDecimals.Visible = nudDecimals.Visible = showDecimalDigits;

            Button btnOK = new Button();
            btnOK.Text = CultureManager.Resources["FinishButtonText"];
            btnOK.SetBounds(540, 366, 90, 28);
            btnOK.Click += btnOK_Click;
            Button btnCancel = new Button();
            btnCancel.Text = CultureManager.Resources["CancelButtonText"];
            btnCancel.SetBounds(642, 366, 90, 28);
            btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.Controls.AddRange(new Control[] { lvReferences, lblDecimals, nudDecimals, btnOK, btnCancel });
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // At least one reference must be checked; otherwise the user is prompted and the
            // dialog stays open.
            if (lvReferences.CheckedItems.Count == 0)
            {
                MessageBox.Show(CultureManager.Resources["Calibration_SelectReferencePrompt"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            foreach (ListViewItem item in lvReferences.CheckedItems)
                SelectedReferences.Add((Reference)item.Tag);
            ReferenceDecimalDigits = (int)nudDecimals.Value;
            // Setting DialogResult closes the modal dialog with OK.
            this.DialogResult = DialogResult.OK;
        }
    }
}
