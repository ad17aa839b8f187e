/*
 * Static helpers convert loosely typed values (object, string, float, double, decimal) to text and
 * numbers, and round them to a given number of decimal places. The object converters go through
 * ToString(object), so null and DBNull become empty text before any parsing happens. The string
 * overloads of the rounding methods check for blank text, parse it, and hand the number to the
 * double or decimal overload that does the work. RoundDecimal, RoundDouble and Round round through
 * decimal.Round, while RoundDouble45 and Round45 round through a double's fixed-point format
 * string. RoundData snaps a value to the nearest multiple of a step size.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Windows.Forms;

namespace TalneRo.Base
{
    public class DataConverter
    {
        private static CultureInfo cnCultureInfo = new CultureInfo("zh-CN");
        #region 四舍五入

        /// <summary>
        /// 获取数据的小数位数
        /// </summary>
        public static int GetDataDigits(double data)
        {            
            // Tries 0 to 6 decimal places; a result of 7 means the value did not survive
            // formatting even at 6 places. Example: 2.5 formatted with F0 no longer equals 2.5,
            // but F1 gives "2.5", which parses back equal, so the result is 1; 0.12345678 never
            // matches and yields 7.
            int decimalCount = 7;
            int currentDigits = 0;
            for (int i = 0; i < decimalCount; i++)
            {
                // Formatting and parsing both use the current culture, so the round trip compares
                // like with like.
                if (double.Parse(data.ToString($"F{i}")) == data)
                {
                    currentDigits = i;
                    break;
                }
                if (i == decimalCount - 1)
                {
                    currentDigits = decimalCount;
                }
            }
            return currentDigits;
        }

        /// <summary>
        /// Formats with the current culture, so the decimal separator may be a comma.
        /// </summary>
        public static string ToString(double f)
        {
            return f.ToString();
        }
        
        public static string ToString(float f)
        {
            return f.ToString();
        }

        public static string ToString(object obj)
        {
            // Null and DBNull both become an empty string, which the Try-based converters below
            // then report as unparsable.
            if (obj == null || obj is DBNull) return "";
            return obj.ToString();
        }

        public static string ToDateTimeString(object obj)
        {
            DateTime d;
            // Parses with the current culture and reformats with the shared
            // GlobalParam.DateTimeFormat; null, DBNull or unparsable input gives an empty string.
            if (DateTime.TryParse(ToString(obj), out d))
            {
                return d.ToString(GlobalParam.DateTimeFormat);
            }
            return "";
        }

        public static string ToDateString(object obj)
        {
            DateTime d;
            // Same as ToDateTimeString but formats with GlobalParam.DateFormat, dropping the time
            // part.
            if (DateTime.TryParse(ToString(obj), out d))
            {
                return d.ToString(GlobalParam.DateFormat);
            }
            return "";
        }

        public static int ToInt32(object obj)
        {
            int r;
            // Returns int.MinValue, not 0, when the text is not an integer: null, "abc" and "1.5"
            // all give int.MinValue, so callers must test for that sentinel.
            if (int.TryParse(ToString(obj), out r))
            {
                return r;
            }
            return int.MinValue;
        }

        public static double ToDouble(object obj)
        {
            // Null and DBNull become an empty string, which double.Parse rejects with a
            // FormatException.
            return ToDouble(ToString(obj));
        }

        /// <summary>
        /// 将字符串(带科学计数法的，如1E-06)转换为double
        /// </summary>
        /// <param name="gValue"></param>
        /// <returns></returns>
        public static double ToDouble(string gValue)
        {
            // NumberStyles.Float accepts surrounding white space, a leading sign, a decimal point
            // and an exponent, but no thousands separators; it reads the separator from the
            // current culture and throws on invalid text.
            return double.Parse(gValue, NumberStyles.Float);
        }

        /// <summary>
        /// 将字符串(带科学计数法的，如1E-06)转换为decimal
        /// </summary>
        /// <param name="gValue"></param>
        /// <returns></returns>
        public static decimal ToDecimal(string gValue)
        {
            decimal v = 0;

            // AllowExponent lets Decimal.TryParse accept exponent text such as "1E-06";
            // unparsable input comes back as 0.
            if (Decimal.TryParse(gValue, NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.CurrentCulture, out v))
            {
                return v;
            }

            return 0;
        }

        /// <summary>
        /// 将字符串转换为float
        /// </summary>
        /// <param name="gValue"></param>
        /// <returns></returns>
        public static float ToFloat(string gValue)
        {
            // Uses float.Parse's default style with the current culture and throws on invalid or
            // null text; TryFloat below is the non-throwing form and leaves f as 0 on failure.
            return float.Parse(gValue);
        }

        /// <summary>
        /// 将字符串转换为float
        /// </summary>
        /// <param name="gValue"></param>
        /// <returns></returns>
        public static bool TryFloat(string gValue, out float f)
        {
            return float.TryParse(gValue, out f);
        }

        /// <summary>
        /// Conv string to double in invariant culture
        /// </summary>
        /// <param name="icStr"></param>
        /// <returns></returns>
        public static bool ICStringToDouble(string icStr, out double value)
        {
            // value is 0 whenever the method returns false, including for null or empty input.
            value = 0;
            if (string.IsNullOrEmpty(icStr))
            {
                return false;
            }

            // NumberStyles.Any with the invariant culture reads '.' as the decimal point and ','
            // as a group separator, so "1,234.5" gives 1234.5 whatever the machine's regional
            // settings.
            return double.TryParse(icStr, NumberStyles.Any, CultureInfo.InvariantCulture, out value);
        }
        /// <summary>
        /// Conv string to decimal in invariant culture
        /// </summary>
        /// <param name="icStr"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool ICStringToDecimal(string icStr, out decimal value)
        {
            value = 0;
            if (string.IsNullOrEmpty(icStr))
            {
                return false;
            }

            return decimal.TryParse(icStr, NumberStyles.Any, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// Conv float to string in invariant culture
        /// </summary>
        /// <param name="valueD"></param>
        /// <returns></returns>
        public static string FloatToICString(float valueD)
        {
            // Invariant formatting uses '.' as the decimal point, so the text can be read back
            // with ICStringToDouble or ICStringToDecimal on any machine.
            return valueD.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Conv double to string in invariant culture
        /// </summary>
        /// <param name="valueD"></param>
        /// <returns></returns>
        public static string DoubleToICString(double valueD)
        {
            return valueD.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Conv decimal to string in invariant culture
        /// </summary>
        /// <param name="valueD"></param>
        /// <returns></returns>
        public static string DecimalToICString(decimal valueM)
        {
            return valueM.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 将decimal值四舍五入取指定的小数位数
        /// </summary>
        /// <param name="gValue">decimal对象</param>
        /// <param name="gDigits">int指定位数</param>
        /// <returns>decimal</returns>
        public static decimal RoundDecimal(decimal gValue, int gDigits)
        {
            // decTemp starts as the input, so the input comes back unchanged if the positive-count
            // rounding throws.
            decimal decTemp = gValue;

            try
            {
                // A negative digit count rounds left of the decimal point: the value is scaled
                // down by 10^-gDigits, rounded to one decimal place, then scaled back. Example
                // with gDigits = -2: 1234.56 becomes 12.3456, rounds to 12.3, and scales back to
                // 1230.
                if (gDigits < 0)
                {
                    gValue = gValue * Convert.ToDecimal(Math.Pow(10, (double)gDigits));
                    gValue = decimal.Round(gValue, 1);
                    decTemp = gValue * Convert.ToDecimal(Math.Pow(10, (double)gDigits * -1));
                }
                else
                {
                    // decimal.Round uses banker's rounding, so a midpoint goes to the even digit:
                    // 2.5 with 0 digits gives 2, and 0.125 with 2 digits gives 0.12. A count above
                    // 28 throws, and the catch returns the input unrounded.
                    decTemp = decimal.Round(gValue, gDigits);
                }
            }
            catch
            {
                decTemp = gValue;
            }

            return decTemp;
        }

        /// <summary>
        /// 将decimal值四舍五入取指定的小数位数
        /// </summary>
        /// <param name="gValue">decimal对象</param>
        /// <param name="gDigits">int指定位数</param>
        /// <returns>decimal</returns>
        public static decimal RoundDecimal(double gValue, int gDigits)
        {
            decimal decTemp = 0;

            try
            {
                // Convert.ToDecimal keeps at most 15 significant digits of the double, so the
                // rounding step sees the short decimal form, such as 2.675, rather than the longer
                // binary expansion.
                decTemp = Convert.ToDecimal(gValue);
                decTemp = RoundDecimal(decTemp, gDigits);
            }
            catch
            {
                decTemp = Convert.ToDecimal(gValue);
            }

            return decTemp;
        }

        /// <summary>
        /// 将decimal值四舍五入取指定的小数位数
        /// </summary>
        /// <param name="gValue">string对象，可以是青禾计数法的字符串</param>
        /// <param name="gDigits">int指定位数</param>
        /// <returns>decimal</returns>
        public static decimal RoundDecimal(string gValue, int gDigits)
        {
            decimal decTemp = 0;
            // Blank or white-space-only text returns 0; null throws from Trim before the try
            // block.
            if (gValue.Trim() == "")
            {
                return decTemp;
            }

            try
            {
                // Convert.ToDecimal parses with the current culture's number format.
                decTemp = Convert.ToDecimal(gValue);
                decTemp = RoundDecimal(decTemp, gDigits);
            }
            catch
            {
                decTemp = Convert.ToDecimal(gValue);
            }

            return decTemp;
        }

        /// <summary>
        /// 将decimal值四舍五入取指定的小数位数
        /// </summary>
        /// <param name="gValue">string对象，可以是青禾计数法的字符串</param>
        /// <param name="gDigits">string指定位数</param>
        /// <returns>decimal</returns>
        public static decimal RoundDecimal(string gValue, string gDigits)
        {
            decimal decTemp = 0;
            if (gValue.Trim() == "")
            {
                return decTemp;
            }

            // An empty digit count means 0 places, so ("3.7", "") gives 4.
            if (gDigits.Trim() == "")
            {
                gDigits = "0";
            }

            try
            {
                decTemp = Convert.ToDecimal(gValue);
                decTemp = RoundDecimal(decTemp, Convert.ToInt32(gDigits));
            }
            catch
            {
                decTemp = Convert.ToDecimal(gValue);
            }

            return decTemp;
        }

        /// <summary>
        /// 将double值四舍五入取指定的小数位数
        /// </summary>
        /// <param name="gValue">double对象</param>
        /// <param name="gDigits">int指定位数</param>
        /// <returns></returns>
        public static double RoundDouble(double gValue, int gDigits)
        {
            double dblTemp = gValue;

            try
            {
                // Rounding happens in decimal and the result is converted back. Example: 2.675
                // with 2 digits becomes decimal 2.675, a banker's midpoint, which rounds to 2.68
                // and returns as the double nearest 2.68. NaN and infinities cannot convert to
                // decimal, so the catch returns them unchanged.
                dblTemp = Convert.ToDouble(RoundDecimal(Convert.ToDecimal(gValue), gDigits));
            }
            catch
            {
                dblTemp = gValue;
            }

            return dblTemp;
        }

        /// <summary>
        /// 将double值四舍五入取指定的小数位数
        /// </summary>
        /// <param name="gValue">string对象，可以是青禾计数法的字符串</param>
        /// <param name="gDigits">int指定位数</param>
        /// <returns></returns>
        public static double RoundDouble(string gValue, int gDigits)
        {
            double dblTemp = 0;

            try
            {
                if (gValue.Trim() == "")
                {
                    return dblTemp;
                }
                dblTemp = ToDouble(gValue);
                dblTemp = RoundDouble(dblTemp, gDigits);
            }
            catch
            {
                dblTemp = ToDouble(gValue);
            }

            return dblTemp;
        }

        /// <summary>
        /// 将double值四舍五入取指定的小数位数
        /// </summary>
        /// <param name="gValue">string对象，可以是青禾计数法的字符串</param>
        /// <param name="gDigits">string指定位数</param>
        /// <returns></returns>
        public static double RoundDouble(string gValue, string gDigits)
        {
            double dblTemp = 0;

            try
            {
                if (gValue.Trim() == "")
                {
                    return dblTemp;
                }
                // An empty digit count is read as 0 places.
                if (gDigits.Trim() == "")
                {
                    gDigits = "0";
                }
                int intDigits = int.Parse(gDigits);

                dblTemp = ToDouble(gValue);
                dblTemp = RoundDouble(dblTemp, intDigits);
            }
            catch
            {
                dblTemp = ToDouble(gValue);
            }

            return dblTemp;
        }

        /// <summary>
        /// 将decimal值四舍五入取指定的小数位数
        /// </summary>
        /// <param name="gDecimal"></param>
        /// <param name="gDigit"></param>
        /// <returns></returns>
        public static string Round(decimal gValue, int gDigits)
        {
            string strTemp = "";

            try
            {
                // Negative counts use the same scale, one-place round and rescale as RoundDecimal,
                // and F0 then prints a whole number, so 1234.56 with -2 gives "1230".
                if (gDigits < 0)
                {
                    gValue = gValue * Convert.ToDecimal(Math.Pow(10, (double)gDigits));
                    gValue = decimal.Round(gValue, 1);
                    gValue = gValue * Convert.ToDecimal(Math.Pow(10, (double)gDigits * -1));
                    strTemp = gValue.ToString("F0");
                }
                else
                {
                    gValue = decimal.Round(gValue, gDigits);
                    // The F format pads to exactly gDigits places with the current culture's
                    // separator, so 1.5 with 3 digits gives "1.500"; any exception, such as a
                    // count above 28, yields an empty string.
                    strTemp = gValue.ToString("F" + gDigits.ToString());
                }
            }
            catch
            {
                strTemp = "";
            }

            return strTemp;
        }

        /// <summary>
        /// 将double值四舍五入取指定的小数位数
        /// </summary>
        /// <param name="gDecimal"></param>
        /// <param name="gDigit"></param>
        /// <returns></returns>
        public static string Round(double gValue, int gDigits)
        {
            string strTemp = "";

            try
            {
                // NaN, infinities and doubles outside the decimal range fail Convert.ToDecimal and
                // produce an empty string.
                strTemp = Round(Convert.ToDecimal(gValue), gDigits);
            }
            catch
            {
                strTemp = "";
            }

            return strTemp;
        }

        /// <summary>
        /// 将double值四舍五入取指定的小数位数
        /// </summary>
        /// <param name="gValue">String对象, 可以是科学计数法表示的字符串</param>
        /// <param name="gDigits">int指定位数</param>
        /// <returns></returns>
        public static string Round(string gValue, int gDigits)
        {
            string strTemp = "";

            // Blank input returns an empty string; null throws from Trim.
            if (gValue.Trim() == "")
            {
                return strTemp;
            }

            try
            {
                double dblTemp = ToDouble(gValue);
                strTemp = Round(dblTemp, gDigits);
            }
            catch
            {
                strTemp = gValue;
            }

            return strTemp;
        }

        /// <summary>
        /// 将double值四舍五入取指定的小数位数
        /// </summary>
        /// <param name="gValue">String对象, 可以是科学计数法表示的字符串</param>
        /// <param name="gDigits">string指定位数</param>
        /// <returns></returns>
        public static string Round(string gValue, string gDigits)
        {
            string strTemp = "";

            if (gValue.Trim() == "")
            {
                return strTemp;
            }
            if (gDigits.Trim() == "")
            {
                gDigits = "0";
            }

            try
            {
                // A digit count that is not an integer also lands in the catch and returns gValue
                // unchanged; an empty count means 0 places.
                int intDigits = int.Parse(gDigits);
                double dblTemp = ToDouble(gValue);
                strTemp = Round(dblTemp, intDigits);
            }
            catch
            {
                strTemp = gValue;
            }

            return strTemp;
        }

        /// <summary>
        /// 将double值四舍五入取指定的小数位数(用于五押六入)
        /// </summary>
        /// <param name="gValue"></param>
        /// <param name="gDigits"></param>
        /// <returns></returns>
        public static double RoundDouble45(double gValue, int gDigits)
        {
            double dblTemp = gValue;

            try
            {
                string temp = "";
                if (gDigits < 0)
                {
                    // Negative counts scale by 10^gDigits, keep one decimal via F1, and scale
                    // back, the same steps as RoundDecimal but in double arithmetic.
                    gValue = gValue * Math.Pow(10, (double)gDigits);
                    temp = gValue.ToString("F1");
                    gValue = ToDouble(temp);
                    dblTemp = gValue * Math.Pow(10, (double)gDigits * -1);
                }
                else
                {
                    temp = gValue.ToString("F" + gDigits.ToString());
                    dblTemp = ToDouble(temp);
                }
            }
            catch
            {
                dblTemp = gValue;
            }

            return dblTemp;
        }

        /// <summary>
        /// 将double值四舍五入取指定的小数位数(用于五押六入)
        /// </summary>
        /// <param name="gValue"></param>
        /// <param name="gDigits"></param>
        /// <returns></returns>
        public static double RoundDouble45(string gValue, int gDigits)
        {
            double dblTemp = 0;

            try
            {
                if (gValue.Trim() == "")
                {
                    return dblTemp;
                }
                dblTemp = ToDouble(gValue);
                dblTemp = RoundDouble45(dblTemp, gDigits);
            }
            catch
            {
                dblTemp = ToDouble(gValue);
            }

            return dblTemp;
        }

        /// <summary>
        /// 将double值四舍五入取指定的小数位数(用于五押六入)
        /// </summary>
        /// <param name="gValue"></param>
        /// <param name="gDigits"></param>
        /// <returns></returns>
        public static double RoundDouble45(string gValue, string gDigits)
        {
            double dblTemp = 0;

            try
            {
                if (gValue.Trim() == "")
                {
                    return dblTemp;
                }
                // An empty digit count is read as 0 places.
                if (gDigits.Trim() == "")
                {
                    gDigits = "0";
                }
                int intDigits = int.Parse(gDigits);

                dblTemp = ToDouble(gValue);
                dblTemp = RoundDouble45(dblTemp, intDigits);
            }
            catch
            {
                dblTemp = ToDouble(gValue);
            }

            return dblTemp;
        }

        /// <summary>
        /// 将double值四舍五入取指定的小数位数(用于五押六入
        /// </summary>
        /// <param name="gDecimal"></param>
        /// <param name="gDigit"></param>
        /// <returns></returns>
        public static string Round45(double gValue, int gDigits)
        {
            string strTemp = "";

            try
            {                
                // Takes the same negative-count path as RoundDouble45 and prints with F0. For zero
                // or positive counts the formatter rounds and pads in one step, so 1.5 with 3
                // digits gives "1.500". A formatting exception returns an empty string.
                if (gDigits < 0)
                {
                    gValue = gValue * Math.Pow(10, (double)gDigits);
                    gValue = ToDouble(gValue.ToString("F1"));
                    gValue = gValue * Math.Pow(10, (double)gDigits * -1);
                    strTemp = gValue.ToString("F0");
                }
                else
                {
                    strTemp = gValue.ToString("F" + gDigits.ToString());
                }
            }
            catch
            {
                strTemp = "";
            }

            return strTemp;
        }

        /// <summary>
        /// 将double值四舍五入取指定的小数位数(用于五押六入
        /// </summary>
        /// <param name="gDecimal"></param>
        /// <param name="gDigit"></param>
        /// <returns></returns>
        public static string Round45(string gValue, int gDigits)
        {
            string strTemp = "";

            if (gValue.Trim() == "")
            {
                return strTemp;
            }

            try
            {
                // Unparsable text is returned unchanged, as in Round(string, int).
                double dblTemp = ToDouble(gValue);
                strTemp = Round45(dblTemp, gDigits);
            }
            catch
            {
                strTemp = gValue;
            }

            return strTemp;
        }

        /// <summary>
        /// 将double值四舍五入取指定的小数位数
        /// </summary>
        /// <param name="gValue">String对象, 可以是科学计数法表示的字符串</param>
        /// <param name="gDigits">string指定位数</param>
        /// <returns></returns>
        public static string Round45(string gValue, string gDigits)
        {
            string strTemp = "";

            if (gValue.Trim() == "")
            {
                return strTemp;
            }
            if (gDigits.Trim() == "")
            {
                gDigits = "0";
            }

            try
            {
                // A non-integer digit count returns gValue unchanged; an empty one means 0 places.
                int intDigits = int.Parse(gDigits);
                double dblTemp = ToDouble(gValue);
                strTemp = Round45(dblTemp, intDigits);
            }
            catch
            {
                strTemp = gValue;
            }

            return strTemp;
        }

        /// <summary>
        /// 将输入数据按换轴格式配计算输出
        /// </summary>
        /// <param name="gSourceDate">输入数据</param>
        /// <param name="gFormatData">换轴格式，如PSI为0.25，Mpa为0.001</param>
        /// <param name="gMPL">定度量程，psi为量程，Mpa为量程换算系数</param>
        /// <returns></returns>
        public static string RoundData(string gSourceDate, string gFormatData, double gMPL)
        {
            string strTemp = "";

            try
            {
                // Blank source text gives an empty result.
                if (gSourceDate.Trim() == "")
                {
                    strTemp = "";
                    return strTemp;
                }
                // A blank step text returns the source unchanged, without rounding.
                if (gFormatData.Trim() == "")
                {
                    strTemp = gSourceDate;
                    return strTemp;
                }

                // ToDecimal turns unparsable text into 0; a step of 0 later divides by zero, and
                // the catch returns an empty string.
                decimal decSourceDate = DataConverter.ToDecimal(gSourceDate);
                decimal decFormatData = DataConverter.ToDecimal(gFormatData);
                decimal decMPL = Convert.ToDecimal(gMPL);

                // A zero or negative gMPL gives an empty string.
                if (decMPL <= 0)
                {
                    strTemp = "";
                    return strTemp;
                }

                int intSign = 1;
                if (decSourceDate < 0)
                {
                    intSign = -1;
                }

                // The effective step is the format value times gMPL, and the source is snapped to
                // the nearest multiple of it. Example: "12.37" with step text "0.25" and gMPL 1
                // gives 12.37 / 0.25 = 49.48, which rounds to 49, and 49 times 0.25 prints as
                // "12.25".
                decFormatData = decFormatData * decMPL;

                bool bisInteger = false;
                decimal decTemp = 1;
                string strTemp1;
                // For a whole-number step, both source and step are divided by 10 raised to the
                // step's digit count, which leaves their ratio unchanged, and the result is
                // multiplied back at the end. Example: step 5 has one digit, so 1234 and 5 become
                // 123.4 and 0.5; 123.4 / 0.5 = 246.8 rounds to 247, times 0.5 is 123.5, and times
                // 10 prints "1235".
                if (decFormatData > 0 && decimal.Truncate(decFormatData) == decFormatData)
                {
                    bisInteger = true;
                    strTemp1 = decimal.Truncate(decFormatData).ToString("F0");
                    decTemp = Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(strTemp1.Length))); // if it is integer then times 10 for the below round
                    decSourceDate = decSourceDate / decTemp;
                    decFormatData = decFormatData / decTemp;
                }

                int intDigits = 0;
                decimal dectemp1 = decFormatData;
                // Counts the decimal places of a positive fractional step by multiplying by 10
                // until it is whole: 0.25 needs two steps, so the result is printed with two
                // decimals.
                while (decimal.Truncate(dectemp1) - dectemp1 < 0)
                {
                    dectemp1 = dectemp1 * (decimal)10;
                    intDigits++;
                }

                decSourceDate = decSourceDate / (decFormatData);
                // Math.Round on a decimal uses banker's rounding, so a ratio of exactly 48.5
                // rounds to 48 and 49.5 rounds to 50.
                decSourceDate = decimal.Truncate(Math.Round(decSourceDate, 0)) * (decFormatData);

                if (!bisInteger) // it is not integer then do the below round
                {
                    strTemp = decSourceDate.ToString("F" + intDigits.ToString());
                }
                else // it is integer then times 10 for the below round
                {
                    decSourceDate = decSourceDate * decTemp;
                    strTemp = decSourceDate.ToString("F0");
                }
                                
                intSign = intSign + 1;
            }
            catch
            {
                strTemp = "";
            }

            return strTemp;
        }

        #endregion
    }
}
