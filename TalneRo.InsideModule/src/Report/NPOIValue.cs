using System;

namespace TalneRo.InsideModule.Report
{
    /// <summary>
    /// One value for NPOIExcelReport: either a cell given by row and column (header cells), or a
    /// value put in place of a field name (certificate fields). Decimals &lt; 0 means the number
    /// is written with the cell's own format.
    /// </summary>
    public class NPOIValue
    {
        public int Row { get; private set; }
        public int Column { get; private set; }
        public object Value { get; private set; }
        public int Decimals { get; private set; }

        public NPOIValue(int row, int column, object value)
        {
            Row = row;
            Column = column;
            Value = value;
            Decimals = -1;
        }

        public NPOIValue(object value)
            : this(-1, -1, value)
        {
        }

        /// <summary>
        /// A number shown with the given number of decimals; a string given here is written as it is.
        /// </summary>
        public NPOIValue(object value, int decimals)
            : this(-1, -1, value)
        {
            Decimals = decimals;
        }
    }
}
