namespace TalneRo.Controls.Base
{
    using System.Globalization;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Value checks of the Selveno controls.
    /// </summary>
    public static class SOLNEVORegex
    {
        /// <summary>
        /// True for an optional minus, digits, and optionally the current culture's decimal
        /// separator followed by digits: "12", "-3.5". "", "-", ".5", "1." and "1e3" are refused.
        /// </summary>
        public static bool IsDecimal(string value)
        {
            if (value == null)
                return false;
            string separator = Regex.Escape(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            return Regex.IsMatch(value, "^-?[0-9]+(" + separator + "[0-9]+)?$");
        }
    }
}
