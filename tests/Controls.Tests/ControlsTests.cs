/*
 * Exercises the custom WinForms controls directly: clicks are raised through the protected
 * OnClick, properties are set in code, and grids are bound from nested lists. Parallel runs are
 * switched off for the assembly, so a thread culture one test changes cannot reach another test
 * running at the same time. Only the combo test shows a form and pumps messages; the others work
 * on controls without a window.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TalneRo.Controls;
using TalneRo.ExPanel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Controls.Tests
{
    public class ControlsTests
    {
        private static void Click(Control control)
        {
            // OnClick is protected, so it is reached by reflection. Invoke dispatches virtually,
            // so a derived control's override runs just as it would for a real click.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        // MainForm.AddModuleKind / mozPane_ItemClick, WelcomeForm.mozWelcome_ItemClick.
        [Fact]
        public void MozPaneReportsClickedItemAndSelectItemMarksOne()
        {
            MozPane pane = new MozPane();
            MozItem first = new MozItem { Text = "Assets" }, second = new MozItem { Text = "Models" };
            pane.Items.AddRange(new[] { first, second });
            MozItem clicked = null;
            pane.ItemClick += (s, e) => clicked = e.MozItem;

            Click(second);
            Assert.Same(second, clicked);

            pane.SelectItem(0);
            Assert.Same(first, pane.SelectedItem);
            // SelectItem(-1) is expected to clear the selection.
            pane.SelectItem(-1);
            Assert.Null(pane.SelectedItem);
        }

        // MainForm.InitNavigator / NavigateTo.
        [Fact]
        public void ExpandExpandsTheGivenPanel()
        {
            // A 300 px tall list holds two panels with 30 px captions. Expanding b leaves a at its
            // caption height of 30, gives b 300 - 30 = 270, and places b at top 30, under a.
            XPanderPanelList list = new XPanderPanelList { Size = new System.Drawing.Size(200, 300) };
            XPanderPanel a = new XPanderPanel { CaptionHeight = 30 }, b = new XPanderPanel { CaptionHeight = 30 };
            list.XPanderPanels.Add(a);
            list.XPanderPanels.Add(b);

            list.Expand(b);

            Assert.Equal(30, a.Height);
            Assert.Equal(270, b.Height);
            Assert.Equal(30, b.Top);
        }

        // frmModels / frmProfiles filter their list on SearchTextChanged.
        [Fact]
        public void SearchTextboxRaisesSearchTextChanged()
        {
            SearchTextbox box = new SearchTextbox();
            int raised = 0;
            box.SearchTextChanged += (s, e) => raised++;

            box.SearchText = "press";

            Assert.Equal(1, raised);
            Assert.Equal("press", box.SearchText);
        }

        /// <summary>
        /// Row type for the grid; the columns match its properties through DataPropertyName.
        /// </summary>
        public class Point
        {
            public string SetPoint { get; set; }
            public string BindUUTNo { get; set; }
        }

        // frmGaugeBatchCalibration: one group per set point, one row per gauge.
        [Fact]
        public void CollapseGridMakesOneGroupPerInnerListAndRemovesIt()
        {
            // AllowUserToAddRows is off, so the grid has no new-row line and Rows.Count counts
            // data rows only.
            CollapseDataGridView grid = new CollapseDataGridView { AllowUserToAddRows = false };
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "SetPoint" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "BindUUTNo" });
            List<List<Point>> data = new List<List<Point>>
            {
                new List<Point> { new Point { SetPoint = "0", BindUUTNo = "1#" }, new Point { SetPoint = "0", BindUUTNo = "2#" } },
                new List<Point> { new Point { SetPoint = "50", BindUUTNo = "1#" }, new Point { SetPoint = "50", BindUUTNo = "2#" } },
            };

            // Two inner lists of two points give two groups and four rows. Row 2 is the first
            // point of the "50" group, and row 3 is its second gauge.
            grid.BindDataSource<List<List<Point>>, Point>(data);
            Assert.Equal(2, grid.GroupCount);
            Assert.Equal(4, grid.Rows.Count);
            Assert.Equal("50", grid.Rows[2].Cells[0].Value);
            Assert.Equal("2#", grid.Rows[3].Cells[1].Value);

            // After RemoveGroup(2), only the "0" group and its two rows remain.
            grid.RemoveGroup(2);
            Assert.Equal(1, grid.GroupCount);
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal("0", grid.Rows[1].Cells[0].Value);
        }

        // Numeric SelvenoTextBox as the calibration forms use it.
        [Fact]
        public void NumericTextBoxKeepsDecimalsAndDropsTheRest()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The invariant culture makes '.' the decimal separator the inputs use, and the
            // finally block restores the thread's culture.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                SelvenoTextBox box = new SelvenoTextBox { IsNumberic = true };
                box.CValue = "-12.5";
                Assert.Equal("-12.5", box.CValue);
                // "---" is kept as it is, while "12a" and ".5" leave the box empty.
                box.CValue = "---";
                Assert.Equal("---", box.CValue);
                box.CValue = "12a";
                Assert.Equal("", box.Text);
                box.CValue = ".5";
                Assert.Equal("", box.Text);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        // The combo loads its arrow image in a field initializer; the 009 designers create many.
        [Fact]
        public void SelvenoComboBoxCanBeMadeAndShown()
        {
            using (Form form = new Form())
            {
                SelvenoComboBox combo = new SelvenoComboBox();
                combo.Items.AddRange(new object[] { "bar", "psi" });
                form.Controls.Add(combo);
                // Showing, refreshing and pumping messages creates the handle and paints the
                // combo, so the test fails if construction or painting throws.
                form.Show();
                combo.CValue = "psi";
                form.Refresh();
                Application.DoEvents();
                Assert.Equal("psi", combo.CValue);
            }
        }
    }
}
