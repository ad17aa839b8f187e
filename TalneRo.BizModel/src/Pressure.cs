/*
 * Pairs a pressure value with a unit string, where a NaN value or an empty unit marks it as empty.
 * Comparison and arithmetic operators convert the right operand into the left operand's unit with
 * PressureCalculator.TransferUnit, so sums and differences carry the left unit. Equality gives
 * false whenever either unit is null or empty, so two Empty values are never equal. Equals and
 * CompareTo are built on these operators.
 */
using System;
namespace TalneRo.BizModel
{
    [Serializable()]
    public struct Pressure
    {
        private double _p;
        private string _unit;

        public Pressure(double p, string unit)
        {
            _p = p;
            _unit = unit;
        }

        /// <summary>
        /// 压力物理值
        /// </summary>
        public double P
        {
            get
            {
                return _p;
            }
            set { _p = value; }
        }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        public static Pressure Empty
        {
            get
            {
                return new Pressure(Double.NaN, "");
            }

        }
        #region 重载操作符 和 方法

        public override string ToString()
        {
            if (Double.IsNaN(_p))
                return "";
            // Value and unit are joined without a separator, e.g. 1.5 and "kPa" give "1.5kPa".
            return _p.ToString() + _unit;
        }

        public bool IsEmpty()
        {
            return Double.IsNaN(P) || string.IsNullOrEmpty(Unit);
        }

        public static bool operator ==(Pressure p1, Pressure p2)
        {
            if (string.IsNullOrEmpty(p1._unit) || string.IsNullOrEmpty(p2.Unit))
                return false;
            // Exact double comparison after conversion: for 1 kPa == 1000 Pa, 1000 Pa is
            // multiplied by 1 and then by 1/1000, giving 1, so the result is true.
            double value = PressureCalculator.TransferUnit(p2.P, p2.Unit, p1.Unit);
            return (p1._p == value) && (p1._unit != "") && (p2.Unit != "");
        }

        public static bool operator !=(Pressure p1, Pressure p2)
        {
            if (string.IsNullOrEmpty(p1._unit) || string.IsNullOrEmpty(p2.Unit))
                return true;
            double value = PressureCalculator.TransferUnit(p2.P, p2.Unit, p1.Unit);
            return (p1._p != value) || (p1._unit == "") || (p2.Unit == "");
        }

        public static bool operator >(Pressure p1, Pressure p2)
        {
            // Unit strings are compared case-sensitively here, so "kPa" against "KPA" goes through
            // conversion; a right operand with an empty unit converts to 0.
            if (p1.Unit == p2.Unit)
            {
                return p1.P > p2.P;
            }
            else
            {
                double value = PressureCalculator.TransferUnit(p2.P, p2.Unit, p1.Unit);
                return p1.P > value;
            }
        }

        public static bool operator <(Pressure p1, Pressure p2)
        {
            if (p1.Unit == p2.Unit)
            {
                return p1.P < p2.P;
            }
            else
            {
                double value = PressureCalculator.TransferUnit(p2.P, p2.Unit, p1.Unit);
                return p1.P < value;
            }
        }


        /// <summary>
        /// E.g. 2 bar minus 50 kPa: 50 kPa becomes 50000 Pa, then 0.5 bar, giving 1.5 bar.
        /// </summary>
        public static Pressure operator -(Pressure p1, Pressure p2)
        {
            if (p1.Unit == p2.Unit)
            {
                return new Pressure(p1.P - p2.P, p1.Unit);
            }
            else
            {
                double value = PressureCalculator.TransferUnit(p2.P, p2.Unit, p1.Unit);
                return new Pressure(p1.P - value, p1.Unit);
            }
        }

        public static Pressure operator +(Pressure p1, Pressure p2)
        {
            if (p1.Unit == p2.Unit)
            {
                return new Pressure(p1.P + p2.P, p1.Unit);
            }
            else
            {
                double value = PressureCalculator.TransferUnit(p2.P, p2.Unit, p1.Unit);
                return new Pressure(p1.P + value, p1.Unit);
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is Pressure)
            {
                Pressure p = (Pressure)obj;
                return p == this;
            }
            return false;

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
        /// <summary>
        /// 获取绝对值
        /// </summary>
        /// <param name="p">压力值</param>
        /// <returns>绝对值</returns>
        public static Pressure Abs(Pressure p)
        {
            // Keeps the unit; a NaN value fails the < 0 test and comes back unchanged.
            if (p.P < 0)
                return new Pressure(Math.Abs(p.P), p.Unit);
            else return p;
        }

        #region IComparable 成员

        /// <summary>
        /// Anything that is not a Pressure, null included, sorts as -1; equal or incomparable
        /// values, such as NaN, give 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is Pressure)
            {
                Pressure p = (Pressure)obj;
                if (this < p)
                    return -1;
                else if (this > p)
                    return 1;
                else return 0;
            }
            else
            {
                return -1;
            }
        }

        #endregion
    }
}
