/*
 * Holds one barometer calibration record: an atmospheric pressure, a pressure difference and a
 * calibration date, with value equality and a comma-separated text form. Emptiness depends on the
 * atmospheric pressure alone. An empty record compares unequal to every record, itself included.
 * Equality and hashing look only at Atmos and the calendar day of CalDate, so Diff and the time of
 * day never affect them. ToString takes its unit text from UnitIDConverter.UnitStringDictionary.
 */
namespace Selbera.Comm.Data.HPC
{
    using System;
    using Selbera.Domain.Mechanics;

    [Serializable]
    public class BarometerCalData
    {
        private Pressure _diff;
        private Pressure _atmos;
        private DateTime _calDate;

        public BarometerCalData(Pressure diff, Pressure atmos, DateTime calDate)
        {
            this._diff = diff;
            this._atmos = atmos;
            this._calDate = calDate;
        }

        /// <summary>
        /// Starts with an empty Diff and the current local time as the calibration date.
        /// </summary>
        public BarometerCalData(Pressure atmos) : this(Pressure.Empty, atmos, DateTime.Now)
        {
        }

        public Pressure Diff
        {
            get => 
                this._diff;
            set => 
                this._diff = value;
        }

        public Pressure Atmos
        {
            get => 
                this._atmos;
            set => 
                this._atmos = value;
        }

        public DateTime CalDate
        {
            get => 
                this._calDate;
            set => 
                this._calDate = value;
        }

        /// <summary>
        /// Each read builds a new instance stamped with the current time, so two reads never return
        /// the same object.
        /// </summary>
        public static BarometerCalData Empty =>
            new BarometerCalData(Pressure.Empty);

        public bool IsEmpty() => 
            this._atmos.IsEmpty();

        public static bool IsEmpty(BarometerCalData data) => 
            data.IsEmpty();

        public override string ToString()
        {
            if (this.IsEmpty())
            {
                return string.Empty;
            }
            string str = string.Empty;
            // A unit with no text entry makes the whole record render as an empty string, the same
            // as an empty record.
            if (!UnitIDConverter.UnitStringDictionary.ContainsKey(this._atmos.Unit))
            {
                return string.Empty;
            }
            str = UnitIDConverter.UnitStringDictionary[this._atmos.Unit];
            // Yields value, unit text, year, month and day, with no zero padding on the date
            // fields and invariant number formatting, so a value of 101.3 in a unit mapped to KPA
            // always starts 101.3,KPA regardless of the machine's culture.
            return FormattableString.Invariant($"{this._atmos.Value},{str},{this._calDate.Year},{this._calDate.Month},{this._calDate.Day}");
        }

        public bool Equals(BarometerCalData obj)
        {
            return (obj == this);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is BarometerCalData))
            {
                return false;
            }
            BarometerCalData data = (BarometerCalData) obj;
            return (data == this);
        }

        /// <summary>
        /// Hashes only the calendar day, which == also requires to match, so records that compare
        /// equal always hash alike.
        /// </summary>
        public override int GetHashCode() => 
            this._calDate.Date.GetHashCode();

        public static bool operator ==(BarometerCalData left, BarometerCalData right)
        {
            if (left.IsEmpty() || right.IsEmpty())
            {
                return false;
            }
            return ((left.Atmos == right.Atmos) && (left.CalDate.Date == right.CalDate.Date));
        }

        public static bool operator !=(BarometerCalData left, BarometerCalData right) => 
            !(left == right);
    }
}
