/*
 * Holds one three-point multimeter calibration record: the calibrated item, the CalPoints and
 * Actuals lists and the calibration date. A record counts as empty unless both lists exist and
 * hold exactly three values. Empty records render as an empty string and compare unequal to
 * everything. Equality matches item, point count and calendar day exactly, and the six list values
 * within a small relative tolerance. DataType takes no part in equality or text output.
 */
namespace Selbera.Comm.Data.HPC
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    [Serializable]
    public struct MultimeterCalData
    {
        private DataType _dataType;
        private CalItem _item;
        private int _calPointCount;
        private List<double> _calPoints;
        private List<double> _actuals;
        private DateTime _calDate;

        public MultimeterCalData(DataType dataType, CalItem item, int count, List<double> calPoints, List<double> actuals, DateTime calDate)
        {
            this._dataType = dataType;
            this._item = item;
            // The point count is 3 for every record built here, matching the three-entry checks in
            // IsEmpty and the three indices compared by ==.
            this._calPointCount = 3;
            this._calPoints = calPoints;
            this._actuals = actuals;
            this._calDate = calDate;
        }

        public DataType DataType
        {
            get => 
                this._dataType;
            private set => 
                this._dataType = value;
        }

        public CalItem Item
        {
            get => 
                this._item;
            private set => 
                this._item = value;
        }

        public int CalPointCount
        {
            get => 
                this._calPointCount;
            private set => 
                this._calPointCount = value;
        }

        public List<double> CalPoints
        {
            get => 
                this._calPoints;
            private set => 
                this._calPoints = value;
        }

        public List<double> Actuals
        {
            get => 
                this._actuals;
            set => 
                this._actuals = value;
        }

        public DateTime CalDate
        {
            get => 
                this._calDate;
            set => 
                this._calDate = value;
        }

        /// <summary>
        /// A list of any length other than three, an empty one included, makes the record empty,
        /// which also keeps the fixed indices used by ToString and == in range.
        /// </summary>
        public bool IsEmpty() => 
            ((this._calPoints == null) || (this._actuals == null) || (this._calPoints.Count != 3) || (this._actuals.Count != 3));

        public static bool IsEmpty(MultimeterCalData data) => 
            data.IsEmpty();

        public override string ToString()
        {
            if (this.IsEmpty())
            {
                return string.Empty;
            }
            // Item first, then the three points, the three actuals and year, month, day, all
            // formatted with the invariant culture so decimals always use a dot.
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}", this._item, this._calPoints[0], this._calPoints[1], this._calPoints[2], this._actuals[0], this._actuals[1], this._actuals[2], this._calDate.Year, this._calDate.Month, this._calDate.Day);
        }

        public bool Equals(MultimeterCalData obj)
        {
            return (obj == this);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is MultimeterCalData))
            {
                return false;
            }
            MultimeterCalData data = (MultimeterCalData) obj;
            return (data == this);
        }

        /// <summary>
        /// Combines only fields that == compares exactly, so equal records hash alike despite the
        /// tolerant comparison of the list values.
        /// </summary>
        public override int GetHashCode() => 
            (this._item.GetHashCode() * 397) ^ this._calPointCount ^ this._calDate.Date.GetHashCode();

        public static bool operator ==(MultimeterCalData left, MultimeterCalData right)
        {
            bool result;
            if (left.IsEmpty() || right.IsEmpty())
            {
                result = false;
            }
            else
            {
                // Each value matches when the gap is below 1E-06 plus 0.01% of the left operand's
                // value: with a left value of 10.0 the limit is 0.001001, so 10.0009 matches and
                // 10.002 does not.
                result = ((left.Item == right.Item) && (left.CalPointCount == right.CalPointCount)) && 
                         (Math.Abs(left.CalPoints[0] - right.CalPoints[0]) < (1E-06 + Math.Abs(left.CalPoints[0] * 0.0001))) && 
                         (Math.Abs(left.CalPoints[1] - right.CalPoints[1]) < (1E-06 + Math.Abs(left.CalPoints[1] * 0.0001))) && 
                         (Math.Abs(left.CalPoints[2] - right.CalPoints[2]) < (1E-06 + Math.Abs(left.CalPoints[2] * 0.0001))) && 
                         (Math.Abs(left.Actuals[0] - right.Actuals[0]) < (1E-06 + Math.Abs(left.Actuals[0] * 0.0001))) && 
                         (Math.Abs(left.Actuals[1] - right.Actuals[1]) < (1E-06 + Math.Abs(left.Actuals[1] * 0.0001))) && 
                         (Math.Abs(left.Actuals[2] - right.Actuals[2]) < (1E-06 + Math.Abs(left.Actuals[2] * 0.0001))) && 
                         (left.CalDate.Date == right.CalDate.Date);
            }
            return result;
        }

        public static bool operator !=(MultimeterCalData left, MultimeterCalData right) => 
            !(left == right);
    }
}
