using System;
using System.Linq;

namespace ConvertCsvToExcel
{
    public static class TypeConverter
    {
        /// <summary>
        /// Tries types in a fixed order and returns the first that parses. Because double accepts
        /// any numeric text, "42" comes back as the double 42.0, never as a long or int.
        /// NumberStyles.Any with the invariant culture also accepts thousands separators, so
        /// "1,234" becomes 1234.0.
        /// </summary>
        public static object TryConvert(string value)
        {
            // Return empty string if input is null or empty
            if (string.IsNullOrEmpty(value))
            {
                // Null and empty input both give an empty string, so callers never get null back.
                return "";
            }

            // Try to parse as double
            if (double.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out double doubleResult))
            {
                return doubleResult;
            }

            // Try to parse as float
            if (float.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out float floatResult))
            {
                return floatResult;
            }

            // Try to parse as long
            if (long.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out long longResult))
            {
                return longResult;
            }

            // Try to parse as int
            if (int.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out int intResult))
            {
                return intResult;
            }

            // Try to parse as bool
            if (bool.TryParse(value, out bool boolResult))
            {
                // Booleans and dates are tried only when no numeric parse succeeded.
                return boolResult;
            }

            // Try to parse as DateTime
            if (DateTime.TryParse(value, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime dateTimeResult))
            {
                return dateTimeResult;
            }

            // If all conversions fail, return the original value
            return value;
        }
    }
}
