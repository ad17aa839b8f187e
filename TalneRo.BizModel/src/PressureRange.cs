/*
 * Holds the lower and upper Pressure limits of a measuring range, compared limit by limit through
 * Pressure's unit-converting equality.
 */
using System;
namespace TalneRo.BizModel
{
    [Serializable()]
    public struct PressureRange
    {
        private Pressure _up;
        private Pressure _down;

        public PressureRange(Pressure down, Pressure up)
        {
            _up = up;
            _down = down;
        }

        public PressureRange(double down, double up, string unit)
        {
            _up = new Pressure(up, unit);
            _down = new Pressure(down, unit);
        }
        /// <summary>
        /// 量程上限
        /// </summary>
        public Pressure Up
        {
            get { return _up; }
            set { _up = value; }
        }
        /// <summary>
        /// 量程下限
        /// </summary>
        public Pressure Down
        {
            get
            {
                return _down;
            }
            set { _down = value; }
        }

        public override string ToString()
        {
            // Both numbers are printed with only the upper limit's unit, e.g. (0~1.6)MPa.
            return string.Format("({0}~{1}){2}", _down.P, _up.P, _up.Unit); 
        }

        public bool IsEmpty()
        {
            // && binds tighter than ||: empty when either limit is empty, or when both limits are
            // 0, e.g. 0~0 kPa.
            return  _down.IsEmpty() || _up.IsEmpty() || _down.P == _up.P && _down.P == 0;
        }

        public static PressureRange Empty 
        {
            get
            {
                // Both limits NaN with no unit, so IsEmpty is true.
                return new PressureRange(Double.NaN, Double.NaN, "");
            }

        }

        #region 重载操作符 和 方法

        public static bool operator ==(PressureRange r1, PressureRange r2)
        {
            // Each limit uses Pressure ==, so limits in different units can match, e.g. 0~1 MPa
            // equals 0~1000 kPa, and two Empty ranges are never equal.
            return (r1._down == r2.Down) && (r1._up == r2.Up);
        }

        public static bool operator !=(PressureRange r1, PressureRange r2)
        {
            return (r1._down != r2.Down) || (r1._up != r2.Up);
        }

        public override bool Equals(object obj)
        {
            if (obj is PressureRange)
            {
                PressureRange p = (PressureRange)obj;
                return p == this;
            }
            return false;

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }
}
