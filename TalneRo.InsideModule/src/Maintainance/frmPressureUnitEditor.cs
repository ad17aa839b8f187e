/*
 * A dialog that validates and saves one engineering pressure unit. The constructor fills the
 * base-unit list with built-in units only and adds a label and a control for each field; for an
 * existing unit it copies the values in and locks the name. OK runs Save, which checks the name,
 * then the base unit, then the coefficient, and marks the first control that fails. On success it
 * saves through UnitDAO and reloads the unit so that PressureUnit holds the stored copy. Cancel
 * closes without saving.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalneRo.BizModel;
using TalneRo.Culture;
using TalneRo.DataAccess;

namespace TalneRo.InsideModule.Maintainance
{
    /// <summary>
    /// Adds or edits one engineering (custom) pressure unit: a name, a short name, and its size as
    /// a coefficient times a built-in unit. OK saves the unit through UnitDAO; PressureUnit then
    /// holds the saved unit. UnitDAO matches units by full name, so an existing unit keeps its name.
    /// </summary>
    public class frmPressureUnitEditor : Form
    {
        private TextBox txtFullName = new TextBox();
        private TextBox txtSimpliedName = new TextBox();
        private ComboBox cboBaseUnit = new ComboBox();
        private TextBox txtCoefficient = new TextBox();
        private TextBox txtRemark = new TextBox();
        private ErrorProvider errorProvider1 = new ErrorProvider();
        /// <summary>
        /// The unit passed in, or null for a new one; Save replaces it with the reloaded unit after
        /// a successful save.
        /// </summary>
        private PressureUnit _PressureUnit;

        public PressureUnit PressureUnit
        {
            get { return _PressureUnit; }
        }

        public frmPressureUnitEditor(PressureUnit unit)
        {
            _PressureUnit = unit;
            Text = CultureManager.Resources["AddUnit"];
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 245);
            cboBaseUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (PressureUnit u in UnitDAO.Instance.GetPressureUnits())
            {
                // Only built-in units are offered, so a unit saved here is defined against a
                // built-in unit and never against another engineering unit.
                if (!u.IsCustom)
                    cboBaseUnit.Items.Add(u);
            }
            string[] labels = { "Name", "Short Name", "Base Unit", "Coefficient", "Remark" };
            Control[] boxes = { txtFullName, txtSimpliedName, cboBaseUnit, txtCoefficient, txtRemark };
            for (int i = 0; i < labels.Length; i++)
            {
                Label label = new Label();
                label.Text = labels[i];
                label.SetBounds(15, 18 + i * 35, 120, 20);
                // Each label and its box share a row index, so each row sits 35 pixels below the
                // previous one, with the label 3 pixels lower to line up with the box text.
                boxes[i].SetBounds(140, 15 + i * 35, 250, 24);
                Controls.Add(label);
                Controls.Add(boxes[i]);
            }
            if (unit != null)
            {
                txtFullName.Text = unit.FullName;
                txtFullName.ReadOnly = true;
                txtSimpliedName.Text = unit.SimpliedName;
                txtCoefficient.Text = unit.Coefficient.ToString();
                txtRemark.Text = unit.Remark;
                // Matches by ID; if the stored base unit is not among the built-in units, nothing
                // is selected and Save stops at the base-unit check.
                foreach (PressureUnit u in cboBaseUnit.Items)
                {
                    if (u.ID == unit.BaseUnitID)
                        cboBaseUnit.SelectedItem = u;
                }
            }
            Button btnOK = new Button();
            btnOK.SetBounds(190, 200, 95, 30);
            btnOK.Text = "OK";
            // OK has no DialogResult, so the dialog stays open when Save fails and closes only
            // when Save sets DialogResult itself.
            btnOK.Click += delegate { Save(); };
            Button btnCancel = new Button();
            btnCancel.SetBounds(295, 200, 95, 30);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Saves when the name is filled in and taken by no built-in unit (nor, for a new unit, by
        /// another engineering unit), a base unit is chosen and the coefficient is a positive number.
        /// </summary>
        public bool Save()
        {
            errorProvider1.Clear();
            string name = txtFullName.Text.Trim();
            decimal coefficient;
            // The engineering-name check applies only to a new unit; an edited unit keeps its own
            // name, which would otherwise always be found.
            if (name.Length == 0 || UnitDAO.Instance.IsExistSystemPressureUnit(name)
                || (_PressureUnit == null && UnitDAO.Instance.IsExistEngineeringPressureUnit(name)))
            {
                errorProvider1.SetError(txtFullName, CultureManager.Resources["Valid_Name_Error"]);
                return false;
            }
            if (cboBaseUnit.SelectedIndex < 0)
            {
                errorProvider1.SetError(cboBaseUnit, CultureManager.Resources["Valid_PressureUnit_Error"]);
                return false;
            }
            // Rejects zero and negative coefficients as well as text that is not a decimal.
            if (!decimal.TryParse(txtCoefficient.Text, out coefficient) || coefficient <= 0)
            {
                errorProvider1.SetError(txtCoefficient, CultureManager.Resources["Valid_NumType_Error"]);
                return false;
            }
            PressureUnit unit = new PressureUnit();
            unit.FullName = name;
            // A blank short name falls back to the full name: for example, the full name "MyUnit"
            // with no short name stores "MyUnit" for both.
            unit.SimpliedName = txtSimpliedName.Text.Trim().Length > 0 ? txtSimpliedName.Text.Trim() : name;
            unit.BaseUnitID = (cboBaseUnit.SelectedItem as PressureUnit).ID;
            unit.Coefficient = coefficient;
            unit.Remark = txtRemark.Text.Trim();
            unit.IsCustom = true;
            if (!UnitDAO.Instance.SaveEnginneringPressureUnit(unit))
            {
                MessageBox.Show(CultureManager.Resources["Prompt_Savefail"], CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The reloaded unit carries the ID the DAO gave it.
            _PressureUnit = UnitDAO.Instance.GetEngineeringPressureUnits().Find(u => u.FullName == name);
            // If no engineering unit with that name is found, List.Find leaves PressureUnit null
            // even though the dialog closes with OK.
            DialogResult = DialogResult.OK;
            return true;
        }
    }
}
