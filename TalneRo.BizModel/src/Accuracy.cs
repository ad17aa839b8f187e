/*
 * Holds one accuracy specification band: a range from RangeMin to RangeMax, an error allowance
 * given as a percent of reading plus a percent of range, and an optional unit. ToString renders
 * the band through a localized format string. CompareTo lets lists of bands be sorted by the lower
 * end of their range.
 */
using System;


using System.Xml.Serialization;
using TalneRo.Culture;

using TalneRo.Base;

namespace TalneRo.BizModel
{
    [Serializable]
    public class Accuracy : IComparable
    {
        string _modelID;
        double _rangeMin;
        double _rangeMax;
        double _percentReading;
        double _percentRange;
        string _unit;

        public Accuracy()
        {}

        /// <summary>
        /// Unit and ModelID stay null with this overload; use the five-argument overload when the
        /// unit is known.
        /// </summary>
        public Accuracy(double rangeMin, double rangeMax, double percentReading, double percentRange)
        {
            RangeMin = rangeMin;
            RangeMax = rangeMax;
            PercentReading = percentReading;
            PercentRange = percentRange;
        }

        public Accuracy(double rangeMin, double rangeMax, double percentReading, double percentRange, string unit)
        {
            RangeMin = rangeMin;
            RangeMax = rangeMax;
            PercentReading = percentReading;
            PercentRange = percentRange;
            Unit = unit;
        }

        public string ModelID
        {
            get { return _modelID; }
            set { _modelID = value; }
        }

        public double RangeMin
        {
            get { return _rangeMin; }
            set { _rangeMin = value; }
        }

        public double RangeMax
        {
            get { return _rangeMax; }
            set { _rangeMax = value; }
        }

        public double PercentReading
        {
            get { return _percentReading; }
            set { _percentReading = value; }
        }

        public double PercentRange
        {
            get { return _percentRange; }
            set { _percentRange = value; }
        }

        public string Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        public override string ToString()
        {
            // The arguments fill placeholders {0} to {4} in this order: percent of reading,
            // percent of range, range minimum, range maximum, unit. The resource text decides
            // which of them appear and how.
            return string.Format(CultureManager.Resources["AccuracyType_Custom_AutoNaming"], PercentReading, PercentRange, RangeMin, RangeMax, Unit);
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            Accuracy target = obj as Accuracy;
            // A null or non-Accuracy argument compares as equal instead of throwing, and bands
            // with the same RangeMin also return 0.
            if (target == null)
                return 0;
            else
                return RangeMin.CompareTo(target.RangeMin);
        }

        #endregion
    }
}
