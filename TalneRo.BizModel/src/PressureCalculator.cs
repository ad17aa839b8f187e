/*
 * Converts pressure values between units through one shared static table that maps each lowercase
 * unit name to its size in pascals. A value is converted by multiplying by the source unit's
 * factor (ToPA), then by the reciprocal of the target's (ToOther); an unknown name gets factor 1
 * in either step instead of failing. The table is filled lazily with built-in units on first use,
 * replaced wholesale by the list overload of InitializeUnit, or extended by
 * SetCustomUnitCoefficientBaseKPA. GetCanLoadUnits and GetRoundDecimals use these conversions to
 * choose display units and decimals for a range.
 */
using System;
using System.Collections.Generic;
using TalneRo.Culture;
using System.Collections;

namespace TalneRo.BizModel
{
    public class PressureCalculator
    {
        /// <summary>
        /// Keys are lowercase unit names; values are decimal pascals per one unit. Null until one
        /// of the InitializeUnit overloads runs.
        /// </summary>
        private static Hashtable mUnit = null;
        private static object locker = new object();
        
        #region 初始化Unit
        /// <summary>
        /// 初始化单位集合
        /// </summary>
        private static void InitializeUnit()
        {
            // The lock covers the creation check and the filling, so no caller reads a partly
            // filled table.
            lock (locker)
            {
                // Returns at once when a table exists, so a table loaded from a unit list is not
                // overwritten by the built-in one.
                if (mUnit != null)
                    return;
                mUnit = new Hashtable();
            #region 初始化系统单位
            //1个千帕斯卡(kPa)相当于国际单位制中的1,000帕斯卡(Pa)
            //1个兆帕(MPa)相当于国际单位制中的1,000,000帕(Pa)
            //1 standard atmosphere (atm) = 101.325 kPa
            //1 mmHg = 133.322 Pa
            //1 mmH2O = 9.80665 Pa
            //1 kgf/cm2 = 98066.5 Pa
            mUnit.Add("pa", (decimal)(1));
            // Hashtable.Add throws on a repeated key, so every name below must appear once; hpa
            // and mbar, and hg and mmhg, share a factor under different names.
            mUnit.Add("hpa", (decimal)(100));
            mUnit.Add("kpa", (decimal)(1000));
            mUnit.Add("mpa", (decimal)(1000000));
            
            mUnit.Add("atm", (decimal)(101325));


            mUnit.Add("hg", (decimal)(133.322m));
            mUnit.Add("mmhg", (decimal)(133.322m));
            mUnit.Add("inhg", (decimal)(3386.38672536403m));
            mUnit.Add("mmh2o", (decimal)(9.80665m));

            mUnit.Add("h2o", (decimal)(9.80665m));
            mUnit.Add("inh2o", (decimal)(249.08895713926m));
            mUnit.Add("at", (decimal)(98066.5m));
            mUnit.Add("kgf", (decimal)(98066.13580198485m));
            mUnit.Add("kgf/cm2", (decimal)(98066.13580198485m));
            mUnit.Add("bar", (decimal)(100000));
            mUnit.Add("mbar", (decimal)(100));
            mUnit.Add("psi", (decimal)(6895));
            // From here on the table holds units per MPa, so each factor is 1 MPa divided by it.
            mUnit.Add("torr", 1000000m / 7500.61682823000m);
            mUnit.Add("gf/cm2", 1000000m / 10197.1621000m);
            mUnit.Add("inh2o@4°c", 1000000m / 4014.6307597556000m);
            mUnit.Add("inh20@68°f", 1000000m / 4021.85799382484000m);
            mUnit.Add("mmh2o@4°c", 1000000m / 101971.6213000m);
            mUnit.Add("mmh2o@20°c", 1000000m / 102155.100782000m);
            mUnit.Add("fth2o@4°c", 1000000m / 334.55256331297000m);
            mUnit.Add("fth2o@68°f", 1000000m / 335.154529531354000m);
            mUnit.Add("inhg@0°c", 1000000m / 295.299833000m);
            mUnit.Add("mmhg@0°", 1000000m / 295.299833000m);
            mUnit.Add("mtorr", 1000000m / 7500616.82823000m);
            mUnit.Add("lb/ft2", 1000000m / 20885.434000m);
            mUnit.Add("tsi", 1000000m / 0.0647000m);
            mUnit.Add("psf", 1000000m / 20885.4342000m);
            mUnit.Add("inh20@60°f", 1000000m / 4019.87174070196000m);
            mUnit.Add("fth20@60°f", 1000000m / 334.989311680276000m);
            #endregion
            }
        }

        /// <summary>
        /// Replaces the whole table with the given units in two passes. Non-custom units go in
        /// first with their coefficient as the pascal factor. Custom units then get their
        /// coefficient times the factor of the non-custom unit whose ID equals their BaseUnitID,
        /// e.g. coefficient 2 on a kPa base gives 2000. Custom units with no matching base are left
        /// out, and a repeated name, ignoring case, throws. Only the table swap is under the lock;
        /// filling happens outside it.
        /// </summary>
        public static void InitializeUnit(List<PressureUnit> units)
        {
            lock (locker)
            {
                mUnit = new Hashtable();
            }

            List<PressureUnit> singlUnit = new List<PressureUnit>();
            List<PressureUnit> customUnit = new List<PressureUnit>();
            foreach (var item in units)
            {
                if (!item.IsCustom)
                {                    
                    mUnit.Add(item.FullName.ToLower(), item.Coefficient);
                    singlUnit.Add(item);
                }
                else
                {
                    customUnit.Add(item);
                }
            }
            foreach (var item in customUnit)
            {
                if (item.IsCustom)
                {
                    PressureUnit pUnit = singlUnit.Find(candidate => item.BaseUnitID == candidate.ID);
                    if (pUnit != null)
                    {
                        decimal value = ToPA(pUnit.FullName) * item.Coefficient;
                        mUnit.Add(item.FullName.ToLower(), value);
                    }
                }
            }
        }

        /// <summary>
        /// 设置自定义单位的系数
        /// </summary>
        /// <param name="unitName">待设置的压力单位全名</param>
        /// <param name="coefficient">系数</param>
        public static void SetCustomUnitCoefficientBaseKPA(string unitName,decimal coefficient)
        {
            // Builds the built-in table first if needed. The coefficient is given in kPa and
            // stored in pascals, e.g. 2.5 becomes 2500, overwriting any entry of that name,
            // built-in ones included.
            InitializeUnit();
            string tmp = unitName.ToLower();
            if (mUnit.ContainsKey(tmp))
            {
                mUnit[tmp] =coefficient*1000;
            }
            else
            {
                mUnit.Add(tmp, coefficient * 1000);
            }
        }

        /// <summary>
        /// 获取当前还应该保留的有效数字
        /// </summary>
        /// <param name="range">量程</param>
        /// <param name="unit">待显示的单位</param>
        /// <returns>应该保留的有效数字</returns>
        public static int GetRoundDecimals(TalneRo.BizModel.PressureRange range, string unit)
        {

            // Decimals to show are 5 minus the integer digit count of the range's largest
            // magnitude in the target unit, e.g. 0~1 MPa shown in kPa is 1000, four digits, so 1
            // decimal. Both limits are read as in Down's unit, the unit match ignores case, and a
            // unit not offered by GetCanLoadUnits gives 0.
            int result = 0;
            PressureRange sourceV = range;
            double[] testrange = {sourceV.Down.P, sourceV.Up.P};
            var dic = GetCanLoadUnits(testrange, sourceV.Down.Unit);
            foreach (var item in dic)
            {
                if (item.Key.ToUpper().Equals(unit.ToUpper()))
                {
                    result = 5 - item.Value;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取可适配的压力单位
        /// </summary>
        /// <param name="range">量程</param>
        /// <param name="meterUnit">源单位</param>
        /// <returns>可适配的压力单位集合</returns>
        public static Dictionary<string, int> GetCanLoadUnits(double[] range, string meterUnit)
        {
            // Offers every table unit in which the larger absolute limit is below 100000, paired
            // with the digit count of its integer part. E.g. 1 MPa: pa gives 1000000 and is left
            // out, kpa gives 1000 with 4 digits, bar gives 10 with 2 digits; a value below 1
            // counts as 1 digit. An unknown meterUnit is taken as pascals, and range needs at
            // least two elements.
            InitializeUnit();
            double min = range[0];
            double max = range[1];
            double abs_max = Math.Max(Math.Abs(min), Math.Abs(max));

            Dictionary<string, int> result = new Dictionary<string, int>();
            double targetRangeValue;
            foreach (string item in mUnit.Keys)
            {
                targetRangeValue = 0;
                if (meterUnit.ToUpper().Equals(item.ToUpper()))
                {
                    targetRangeValue = abs_max;
                }
                else
                {
                    targetRangeValue = PressureCalculator.TransferUnit(abs_max, meterUnit, item);
                }

                if (targetRangeValue < 100000)
                {
                    result.Add(item, ((int)targetRangeValue).ToString().Length);
                    
                }
            }
            return result;
        }
        #endregion
        #region 单位换算

        /// <summary>
        /// 换算单位，如果失败返回空""
        /// </summary>
        /// <param name="gValue">大小</param>
        /// <param name="gCurrentUnit">当前单位</param>
        /// <param name="gTargetUnit">目标单位</param>
        /// <returns>返回转换后的值</returns>
        public static string TransferUnit(string gValue, string gCurrentUnit, string gTargetUnit)
        {
            string result = "";
            InitializeUnit();

            // Inputs are trimmed and lowercased to match the table keys; a null argument throws
            // here, outside the try.
            gValue = gValue.Trim().ToLower();
            gCurrentUnit = gCurrentUnit.Trim().ToLower();
            gTargetUnit = gTargetUnit.Trim().ToLower();

            if (gValue == string.Empty || gCurrentUnit == string.Empty || gTargetUnit == string.Empty)
                return result;
            try
            {
                // decimal.Parse follows the current culture; bad text or an overflow lands in the
                // catch and gives "". The result is the unrounded decimal text, e.g. "1" kPa to Pa
                // gives "1000".
                decimal value = decimal.Parse(gValue);

                value *= ToPA(gCurrentUnit);

                result = (value * ToOther(gTargetUnit)).ToString();
            }
            catch
            {
                result = "";
            }
            return result;
        }
        /// <summary>
        /// 取值范围 double
        /// 换算单位，如果失败返回0
        /// </summary>
        /// <param name="gValue">大小</param>
        /// <param name="gCurrentUnit">当前单位</param>
        /// <param name="gTargetUnit">目标单位</param>
        /// <returns>返回换算后的值</returns>
        public static double TransferUnit(double gValue, string gCurrentUnit, string gTargetUnit)
        {
            // Same conversion for doubles through decimal: e.g. 100 kPa to bar is 100 × 1000 ×
            // 1/100000 = 1. Empty units or a failed conversion give 0.
            double result = 0;
            InitializeUnit();

            gCurrentUnit = gCurrentUnit.Trim().ToLower();
            gTargetUnit = gTargetUnit.Trim().ToLower();

            if (gCurrentUnit == "" || gTargetUnit == "")
            {
                return result;
            }
            try
            {
                // NaN, infinity or values out of decimal range fail the conversion and give 0.
                decimal value = (decimal)gValue;

                result = (double)(value * ToPA(gCurrentUnit) * ToOther(gTargetUnit));
            }
            catch
            {
                result = 0;
            }
            return result;
        }
        /// <summary>
        /// 取值范围 decimal
        /// </summary>
        /// <param name="gValue">大小</param>
        /// <param name="gCurrentUnit">当前单位</param>
        /// <param name="gTargetUnit">目标单位</param>
        /// <returns>返回换算之后的值</returns>
        public static decimal TransferUnit(decimal gValue, string gCurrentUnit, string gTargetUnit)
        {
            // Works in decimal throughout; empty units or an overflow give 0.
            decimal result = 0;
            InitializeUnit();

            gCurrentUnit = gCurrentUnit.Trim().ToLower();
            gTargetUnit = gTargetUnit.Trim().ToLower();

            if (gCurrentUnit== "" || gTargetUnit == "")
            {
                return result;
            }
            try
            {
                decimal value = gValue;

                result = value * ToPA(gCurrentUnit) * ToOther(gTargetUnit);
            }
            catch
            {
                result = 0;
            }
            return result;
        }
            
        /// <summary>
        /// 查看是否含有指定单位
        /// </summary>
        /// <param name="gCurrentUnit">当前单位</param>
        /// <param name="gTargetUnit">目标单位</param>
        /// <returns>如果存在则为true；否则false</returns>
        public static bool IsContainsUnit(string gCurrentUnit, string gTargetUnit)
        {
            // True only when both names, trimmed and ignoring case, are table keys.
            bool result = false;
            InitializeUnit();

            if (mUnit.ContainsKey(gCurrentUnit.ToLower().Trim())
                && mUnit.ContainsKey(gTargetUnit.ToLower().Trim()))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 单位转换为Pa	
        /// </summary>
        /// <param name="gUnit">待转换的原始单位</param>
        /// <returns>目标单位</returns>
        private static decimal ToPA(string gUnit)
        {
            // An unknown name, untrimmed names included, gives factor 1, so it is treated as
            // pascals without an error.
            string value = gUnit.ToLower();
            InitializeUnit();

            decimal result = 1;

            if (mUnit.ContainsKey(value))
            {
                result = (decimal)mUnit[value];
            }
            return result;
        }

        /// <summary>
        ///  Pa 转换为其它单位
        /// </summary>
        /// <param name="gUnit">单位</param>
        private static decimal ToOther(string gUnit)
        {
            string value = gUnit.ToLower();
            InitializeUnit();
            decimal result = 1;

            if (mUnit.ContainsKey(value))
            {
                // Decimal division, so a factor whose reciprocal does not terminate, such as psi,
                // is rounded to decimal precision.
                result = 1 / (decimal)mUnit[value];
            }
            return result;
        }
        #endregion
    }
}
