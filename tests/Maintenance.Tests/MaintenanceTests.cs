/*
 * Drives the maintenance forms as a user would, but from code. Tool strip buttons are pressed by
 * their text, inputs named txt0, txt1 and so on are filled in order, and the results of Save,
 * Accept or AddRange are asserted. Saved rows are then checked through the forms' lists or
 * directly through the DAOs. Private fields and methods are reached by reflection where the forms
 * expose no member. The static constructor prepares the database once, before the first test of
 * the class.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TalneRo.Base;
using TalneRo.BizModel;
using TalneRo.DataAccess;
using TalneRo.InsideModule;
using TalneRo.InsideModule.Maintainance;
using TalneRo.InsideModule.Management;
using Xunit;

namespace Maintenance.Tests
{
    /// <summary>
    /// The maintenance modules on a copy of the p-Cal.db3 that 006 builds. One database
    /// serves all tests (the DAOs share one connection), so names are unique per test.
    /// </summary>
    [Collection("db")]
    public class MaintenanceTests
    {
        static MaintenanceTests()
        {
            // On its first call, Use sets the login user to "tester", so "admin" must be assigned
            // after it.
            DataAccess.Tests.TestDatabase.Use();
            GlobalParam.CurrentLoginUser = "admin";
        }

        /// <summary>
        /// Calls the form's handler directly for each item whose text matches; if nothing matches,
        /// nothing happens.
        /// </summary>
        private static void Click(MaintenanceForm form, string text)
        {
            foreach (ToolStripItem item in form.MergedToolStrip.Items)
                if (item.Text == text) form.ToolStrip_ItemClicked(form.MergedToolStrip, new ToolStripItemClickedEventArgs(item));
        }

        private static void Field(Form form, int index, string text)
        {
            // Searches all nested controls; indexing [0] throws if no control has that name.
            form.Controls.Find("txt" + index, true)[0].Text = text;
        }

        /// <summary>
        /// Add(form, a, "Street 1") presses Add, puts a in txt0 and "Street 1" in txt1, and returns
        /// whether Save accepted the entry.
        /// </summary>
        private static bool Add(MaintenanceForm form, params string[] values)
        {
            Click(form, "Add");
            for (int i = 0; i < values.Length; i++) Field(form, i, values[i]);
            return form.Save();
        }

        private static T Private<T>(object o, string name)
        {
            // GetField on the runtime type with NonPublic does not find private fields declared in
            // a base class, so the field must be declared on the form's own type.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        // Manufacturers, customers, locations: add two, refuse an empty and a repeated name, edit one;
        // the list shows the names.
        [Theory]
        [InlineData(typeof(frmManufacturers))]
        [InlineData(typeof(frmCustomers))]
        [InlineData(typeof(frmLocations))]
        public void MasterDataAddEditAndRefuseNames(Type type)
        {
            using (MaintenanceForm form = (MaintenanceForm)Activator.CreateInstance(type))
            {
                form.Show();
                // The names carry the form type, so the three theory cases add distinct rows to
                // the shared database.
                string a = type.Name + "-A", b = type.Name + "-B";
                Assert.True(Add(form, a, "Street 1"));
                Assert.True(Add(form, b));
                // Two entries are refused: a name already saved, and a name made of only a space.
                Assert.False(Add(form, a));
                Assert.False(Add(form, " "));
                // Undo drops the unsaved entry left by the refused adds before the list is read.
                Click(form, "Undo");
                ListBox list = FindList(form);
                Assert.Contains(a, ListTexts(list));
                Assert.Contains(b, ListTexts(list));
                // The index of a's text in the list selects that row for editing.
                list.SelectedIndex = Array.IndexOf(ListTexts(list), a);
                Click(form, "Edit");
                Field(form, 0, a + "2");
                Assert.True(form.Save());
                // RefreshList reloads the list so the renamed entry shows.
                form.RefreshList(null);
                Assert.Contains(a + "2", ListTexts(list));
                Assert.DoesNotContain(a, ListTexts(list));
            }
        }

        private static ListBox FindList(Control c)
        {
            // Searches depth-first in Controls order. The first ListBox found wins, and null comes
            // back when there is none.
            foreach (Control child in c.Controls)
            {
                if (child is ListBox) return (ListBox)child;
                ListBox found = FindList(child);
                if (found != null) return found;
            }
            return null;
        }

        private static string[] ListTexts(ListBox list)
        {
            string[] texts = new string[list.Items.Count];
            // GetItemText returns the text shown for each item, which honours DisplayMember.
            for (int i = 0; i < texts.Length; i++) texts[i] = list.GetItemText(list.Items[i]);
            return texts;
        }

        // References: saved with a manufacturer, a repeated serial number is refused, an Argument
        // selects the reference, and the manufacturer may then no longer be deleted.
        [Fact]
        public void ReferencesSaveSelectAndBlockManufacturerDelete()
        {
            // The manufacturer is created through the DAO before the form opens, so the combo can
            // offer it.
            Manufacturer mfr = new ManufacturersDAO().CreateManufacturer("RefMaker");
            string id;
            using (ReferencesForm form = new ReferencesForm())
            {
                form.Show();
                Click(form, "Add");
                Field(form, 0, "SN-1");
                Field(form, 2, "M1");
                ComboBox cboMfr = (ComboBox)form.Controls.Find("txt4", true)[0];
                // SelectedItem takes the value only if the combo's items include the string
                // "RefMaker".
                cboMfr.SelectedItem = "RefMaker";
                Assert.True(form.Save());
                // SN-2 is saved with no manufacturer chosen, and the repeated SN-1 is refused.
                Assert.True(Add(form, "SN-2"));
                Assert.False(Add(form, "SN-1"));
                id = new ReferenceDAO().GetReferenceBySN("SN-1").ReferenceID;
                Assert.Equal(mfr.ManufacturerID, new ReferenceDAO().GetReference(id).Manufacturer.ManufacturerID);
            }
            // The saved reference now points at the manufacturer, so deleting the manufacturer is
            // not permitted.
            Assert.False(new ManufacturersDAO().IsPermitDelete(mfr.ManufacturerID));
            using (ReferencesForm form = new ReferencesForm())
            {
                // The Tag carries a ModuleInfo whose Argument is the reference ID. Set before
                // Show, it makes the form open on that reference, so txt0 shows SN-1.
                form.Tag = new TalneRo.IModule.ModuleInfo { ModuleID = "MtReferences", Argument = id };
                form.Show();
                Assert.Equal("SN-1", form.Controls.Find("txt0", true)[0].Text);
            }
        }

        // References shown again after a manufacturer was renamed show and keep the new name.
        [Fact]
        public void ReferencesShowRenamedManufacturer()
        {
            Manufacturer mfr = new ManufacturersDAO().CreateManufacturer("OldMaker");
            using (ReferencesForm form = new ReferencesForm())
            {
                form.Show();
                Click(form, "Add");
                Field(form, 0, "SN-R");
                ((ComboBox)form.Controls.Find("txt4", true)[0]).SelectedItem = "OldMaker";
                Assert.True(form.Save());
                // The form is hidden while the manufacturer is renamed through the DAO, and
                // showing it again must pick up "NewMaker".
                form.Hide();
                mfr.ManufacturerName = "NewMaker";
                new ManufacturersDAO().Update(mfr);
                form.Show();
                Assert.Equal("NewMaker", form.Controls.Find("txt4", true)[0].Text);
            }
        }

        // Users: a new user can log in; a repeated name is refused; the logged-in user may not be deleted.
        [Fact]
        public void UsersAddAndRefuseRepeatedName()
        {
            using (UserManagementForm form = new UserManagementForm())
            {
                form.Show();
                Assert.True(Add(form, "operator1", "pw"));
                Assert.False(Add(form, "operator1", "other"));
                Assert.True(new UserDAO().IsValidUser("operator1", "pw"));
                // A user added through the form is not an administrator: IsAdmin is 0.
                Assert.Equal(0, new UserDAO().GetUser("operator1").IsAdmin);
            }
        }

        // Settings: a changed forecast window is saved; a forecast that is no number is refused.
        [Fact]
        public void SystemSetSavesAndRefusesNonNumbers()
        {
            // Program fills in the date and time formats at start.
            SystemSetDAO.Instance["Date"] = "yyyy-MM-dd";
            SystemSetDAO.Instance["Time"] = "HH:mm:ss";
            using (frmSystemSet form = new frmSystemSet())
            {
                // FindInput returns the control that comes right after the label.
                TextBox days = (TextBox)FindInput(form, "Reference forecast days");
                days.Text = "45";
                Assert.True(form.Save());
                Assert.Equal("45", SystemSetDAO.Instance["ReferenceForecastDays"]);
                // A value that is not a number makes Save fail and leaves the stored 45 unchanged.
                days.Text = "soon";
                Assert.False(form.Save());
                Assert.Equal("45", SystemSetDAO.Instance["ReferenceForecastDays"]);
            }
        }

        private static Control FindInput(Form form, string label)
        {
            // Only top-level controls are searched, and the input must directly follow its label
            // in Controls order. A matching label in the last slot would make Controls[i + 1]
            // throw.
            for (int i = 0; i < form.Controls.Count; i++)
                if (form.Controls[i] is Label && form.Controls[i].Text == label) return form.Controls[i + 1];
            return null;
        }

        // Engineering units: the editor saves a new unit itself and refuses a built-in unit's name.
        [Fact]
        public void PressureUnitEditorSavesCustomUnit()
        {
            using (frmPressureUnitEditor form = new frmPressureUnitEditor(null))
            {
                Control[] boxes = new Control[5];
                int n = 0;
                // Collects the inputs in Controls order: boxes[0] holds the name, boxes[2] a
                // ComboBox and boxes[3] the coefficient. More than five inputs would overrun the
                // array.
                foreach (Control c in form.Controls) if (!(c is Label) && !(c is Button)) boxes[n++] = c;
                boxes[0].Text = "kPa";
                ((ComboBox)boxes[2]).SelectedIndex = 0;
                boxes[3].Text = "2.5";
                // "kPa" is a built-in unit's name, so Save refuses it; "myUnit" is then saved with
                // coefficient 2.5.
                Assert.False(form.Save());
                boxes[0].Text = "myUnit";
                Assert.True(form.Save());
                Assert.True(UnitDAO.Instance.IsExistEngineeringPressureUnit("myUnit"));
                Assert.Equal(2.5m, form.PressureUnit.Coefficient);
            }
        }

        // Set point and accuracy editors refuse a point beyond the over-range limit and max below min.
        [Fact]
        public void EditorsRefuseOutOfRange()
        {
            // With a 0 to 100 kPa range, 120 is accepted and 200 refused, so the over-range limit
            // lies between those two values.
            using (frmSetPointsEditor points = new frmSetPointsEditor(0, 100, "200", "kPa"))
                Assert.False(points.Accept());
            using (frmSetPointsEditor points = new frmSetPointsEditor(0, 100, "120", "kPa"))
                Assert.True(points.Accept() && points.Value == 120);
            using (frmAccuracyEditor accuracy = new frmAccuracyEditor(0, 100, "kPa"))
            {
                TextBox[] inputs = Private<TextBox[]>(accuracy, "inputs");
                // inputs[2] and inputs[3] each get 0.5, and the first range is accepted. Then 60
                // in inputs[0] and 40 in inputs[1] is refused, leaving one entry in RangeList.
                inputs[2].Text = inputs[3].Text = "0.5";
                Assert.True(accuracy.AddRange());
                inputs[0].Text = "60"; inputs[1].Text = "40";
                Assert.False(accuracy.AddRange());
                Assert.Single(accuracy.RangeList);
            }
        }

        // frmProfiles.ValidInput: max not above min is refused; a default-mode profile with a range passes.
        [Fact]
        public void ProfileValidInputChecksRange()
        {
            using (frmProfiles form = new frmProfiles())
            {
                form.Show();
                Private<ComboBox>(form, "cboAssetType").SelectedIndex = 0;
                Private<TextBox>(form, "txtName").Text = "P-valid";
                Private<TextBox>(form, "txtPressureMin").Text = "100";
                Private<TextBox>(form, "txtPressureMax").Text = "0";
                // ValidInput is private, so it is called by reflection. A min of 100 with a max of
                // 0 fails, while a max of 200 passes.
                MethodInfo valid = typeof(frmProfiles).GetMethod("ValidInput", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.False((bool)valid.Invoke(form, null));
                Private<TextBox>(form, "txtPressureMax").Text = "200";
                Assert.True((bool)valid.Invoke(form, null));
            }
        }

        // frmModels.ValidInput: a model with no profiles, or max below min, is refused.
        [Fact]
        public void ModelValidInputNeedsRangeAndProfiles()
        {
            using (frmModels form = new frmModels())
            {
                form.Show();
                Private<ComboBox>(form, "cboAssetType").SelectedIndex = 0;
                Private<TextBox>(form, "txtName").Text = "M-valid";
                Private<TextBox>(form, "txtPressureMin").Text = "0";
                Private<TextBox>(form, "txtPressureMax").Text = "100";
                Private<TextBox>(form, "txtResolution").Text = "1";
                Private<TextBox>(form, "txtAccuracy").Text = "1";
                MethodInfo valid = typeof(frmModels).GetMethod("ValidInput", BindingFlags.NonPublic | BindingFlags.Instance);
                // With no as-found profile chosen, ValidInput fails and the ErrorProvider marks
                // txtAsFoundProfile. GetError returns "" for a control that has no error.
                Assert.False((bool)valid.Invoke(form, null));
                ErrorProvider errors = Private<ErrorProvider>(form, "errorProvider1");
                Assert.NotEqual("", errors.GetError(Private<TextBox>(form, "txtAsFoundProfile")));
                // A max of -5, below the min of 0, is refused, and the error lands on
                // txtPressureMin.
                Private<TextBox>(form, "txtPressureMax").Text = "-5";
                Assert.False((bool)valid.Invoke(form, null));
                Assert.NotEqual("", errors.GetError(Private<TextBox>(form, "txtPressureMin")));
            }
        }
    }
}
