/*
 * Lets the user build a list of accuracy segments for one model, which the caller reads through
 * RangeList. The constructor lays out a four-column list, four input boxes prefilled with the
 * model's min and max, and Add, Delete, OK and Cancel buttons. ListViewInPut loads existing
 * segments and AddRange validates typed ones, and both go through AddToList, which keeps
 * _RangeList sorted and inserts each row at the matching position. OK and Cancel close the dialog
 * through their DialogResult, with no further check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TalneRo.Base;
using TalneRo.BizModel;
using TalneRo.Culture;

namespace TalneRo.InsideModule.Maintainance
{
    /// <summary>
    /// Edits the custom accuracy of a model: range segments within the model's range, each with a
    /// tolerance in % of reading and % of range. frmModels saves RangeList through AccuracyDAO.
    /// </summary>
    public class frmAccuracyEditor : Form
    {
        /// <summary>
        /// The model's range: AddRange accepts a segment only if it lies inside [min, max].
        /// </summary>
        private double min, max;
        private string unitText;
        private ListView lvRanges = new ListView();
        /// <summary>
        /// Min, max, % of reading and % of range, in the same order as the list columns and as the
        /// values AddRange parses.
        /// </summary>
        private TextBox[] inputs = new TextBox[4];
        private ErrorProvider errorProvider1 = new ErrorProvider();
        private List<Accuracy> _RangeList = new List<Accuracy>();

        /// <summary>
        /// Returns the field itself rather than a copy, so later edits in the dialog show through
        /// it.
        /// </summary>
        public List<Accuracy> RangeList
        {
            get { return _RangeList; }
        }

        public frmAccuracyEditor(double min, double max, string unitText)
        {
            this.min = min;
            this.max = max;
            this.unitText = unitText;
            Text = CultureManager.Resources["AccuracyType_Custom"];
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 360);
            string[] titles = { "Min (" + unitText + ")", "Max (" + unitText + ")", "% of reading", "% of range" };
            lvRanges.SetBounds(15, 15, 530, 220);
            lvRanges.View = View.Details;
            lvRanges.FullRowSelect = true;
            lvRanges.HideSelection = false;
            for (int i = 0; i < 4; i++)
            {
                lvRanges.Columns.Add(titles[i], 125);
                inputs[i] = new TextBox();
                inputs[i].SetBounds(15 + i * 105, 250, 82, 24);
                Controls.Add(inputs[i]);
            }
            inputs[0].Text = DataConverter.ToString(min);
            inputs[1].Text = DataConverter.ToString(max);
            Controls.Add(lvRanges);
            Button btnAdd = NewButton(CultureManager.Resources["Add"], 435, 248);
            btnAdd.Click += delegate { AddRange(); };
            Button btnDelete = NewButton("Delete", 15, 310);
            btnDelete.Click += delegate
            {
                // Each selected row carries its Accuracy in Tag, so the segment leaves _RangeList
                // by that reference and the row leaves the view, keeping the two in step.
                foreach (ListViewItem item in lvRanges.SelectedItems)
                {
                    _RangeList.Remove(item.Tag as Accuracy);
                    lvRanges.Items.Remove(item);
                }
            };
            Button btnOK = NewButton("OK", 335, 310);
            // OK does not add text still left in the input boxes; only segments already in the
            // list reach RangeList.
            btnOK.DialogResult = DialogResult.OK;
            Button btnCancel = NewButton("Cancel", 445, 310);
            btnCancel.DialogResult = DialogResult.Cancel;
            CancelButton = btnCancel;
        }

        private Button NewButton(string text, int x, int y)
        {
            Button button = new Button();
            button.SetBounds(x, y, 100, 30);
            button.Text = text;
            Controls.Add(button);
            return button;
        }

        /// <summary>Shows the segments the model already has.</summary>
        public void ListViewInPut(List<Accuracy> list)
        {
            // Clearing first makes a second call replace the shown segments instead of appending
            // to them.
            _RangeList.Clear();
            lvRanges.Items.Clear();
            foreach (Accuracy accuracy in list)
                AddToList(accuracy);
        }

        private void AddToList(Accuracy accuracy)
        {
            _RangeList.Add(accuracy);
            // Sorting uses Accuracy's own ordering, and the row is inserted at the new segment's
            // sorted index so the rows follow the order of _RangeList.
            _RangeList.Sort();
            ListViewItem item = new ListViewItem(new string[] { DataConverter.ToString(accuracy.RangeMin), DataConverter.ToString(accuracy.RangeMax),
                DataConverter.ToString(accuracy.PercentReading), DataConverter.ToString(accuracy.PercentRange) });
            item.Tag = accuracy;
            lvRanges.Items.Insert(_RangeList.IndexOf(accuracy), item);
        }

        /// <summary>
        /// Adds the segment typed below the list: four numbers, with min below max and both within
        /// the model's range.
        /// </summary>
        public bool AddRange()
        {
            errorProvider1.Clear();
            double[] values = new double[4];
            for (int i = 0; i < 4; i++)
            {
                // Stops at the first box that is not a number and marks only that box.
                if (!double.TryParse(inputs[i].Text, out values[i]))
                {
                    errorProvider1.SetError(inputs[i], CultureManager.Resources["Valid_NumType_Error"]);
                    return false;
                }
            }
            // Example: a min of 20 with a max of 10, or two equal values, fail here, with the
            // error shown on the Min box.
            if (values[1] <= values[0])
            {
                errorProvider1.SetError(inputs[0], CultureManager.Resources["Valid_Range_SizeError"]);
                return false;
            }
            // Example: for a model range of 0 to 100, a segment from 50 to 120 fails here and is
            // marked on the Max box; the two percentages are not range-checked.
            if (values[0] < min || values[1] > max)
            {
                errorProvider1.SetError(inputs[1], CultureManager.Resources["Valid_OverRange"]);
                return false;
            }
            AddToList(new Accuracy(values[0], values[1], values[2], values[3], unitText));
            return true;
        }
    }
}
