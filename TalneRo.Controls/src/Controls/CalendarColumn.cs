/*
 * Adds a date column to DataGridView. CalendarColumn uses CalendarCell as its template, and the
 * cell names CalendarEditingControl as its editor, which the grid hosts while a cell is edited.
 * InitializeEditingControl copies the cell's DateTime into the picker. A change in the picker
 * marks the cell dirty so the grid commits it. The grid reads the value back as a short date
 * string.
 */
namespace TalneRo.Controls
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// A grid column of dates, edited with a DateTimePicker; cell values are DateTime.
    /// </summary>
    public class CalendarColumn : DataGridViewColumn
    {
        public CalendarColumn() : base(new CalendarCell())
        {
        }
    }

    public class CalendarCell : DataGridViewTextBoxCell
    {
        public CalendarCell()
        {
            // "d" is the short date pattern, which matches the picker's Short format and
            // ToShortDateString.
            Style.Format = "d";
        }

        public override Type EditType
        {
            get { return typeof(CalendarEditingControl); }
        }

        public override Type ValueType
        {
            get { return typeof(DateTime); }
        }

        public override object DefaultNewRowValue
        {
            // New rows start with the current date and time, time included.
            get { return DateTime.Now; }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            CalendarEditingControl picker = (CalendarEditingControl)DataGridView.EditingControl;
            object value = GetValue(rowIndex);
            // A value that is not a DateTime, such as null on a new row, falls back to now,
            // because the picker's Value cannot take it.
            picker.Value = value is DateTime ? (DateTime)value : DateTime.Now;
        }
    }

    /// <summary>
    /// The DateTimePicker a CalendarCell is edited with.
    /// </summary>
    public class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        public CalendarEditingControl()
        {
            Format = DateTimePickerFormat.Short;
        }

        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }

        public object EditingControlFormattedValue
        {
            get { return Value.ToShortDateString(); }
            // DateTime.Parse uses the current culture and throws on text it cannot read. A value
            // that is not a string is ignored.
            set { if (value is string) Value = DateTime.Parse((string)value); }
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Masking with KeyCode drops modifiers, so Shift+Left also matches. Arrow, Home, End
            // and page keys stay with the picker to move through date parts. Other keys go to the
            // grid unless the grid does not want them.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            EditingControlValueChanged = true;
            // The grid sets this while it hosts the picker. It is null when the picker is used
            // outside a grid.
            if (EditingControlDataGridView != null)
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
