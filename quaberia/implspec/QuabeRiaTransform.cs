namespace quaberia.implspec {
    public class QuabeRiaTransform {

        /// <summary>
        /// Get the default limit line.
        /// </summary> 
        /// <returns>
        /// The limit line.
        /// </returns> 
        public static int getMinLimitLine() {
            return 1;
        }

        /// <summary>
        /// Add one pixel if the value is even.
        /// </summary> 
        /// <param name = "border">
        /// The border value.
        /// </param> 
        /// <returns>
        /// 1 pixel if the borders value is an even value, otherwise 0.
        /// </returns> 
        public static int addPixel(int border) {
            // Any even value, including 0 and negative even values, gives 1. Odd values give 0,
            // since -3 % 2 is -1.
            if (border % 2 == 0) {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Check if the text is a numeric value.
        /// </summary>
        /// <param name="value">
        /// The text value.
        /// </param>
        /// <returns>
        /// true if the text is numeric, otherwise false.
        /// </returns>
        public static bool stringIsNumber(string value) {

            // Text naming infinity parses, so it counts as a number. "NaN" parses to NaN, so it
            // does not.
            return !double.IsNaN(getNumber(value));
        }

        /// <summary>
        /// Check if the value is a number.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// true if the value is not NaN, otherwise false.
        /// </returns>
        public static bool isNumber(double value) {
            return !double.IsNaN(value);
        }

        /// <summary>
        /// Get the numeric value of a text.
        /// </summary> 
        /// <param name = "text">
        /// The text with the numeric value.
        /// </param> 
        /// <returns>
        /// If can convert the text in a number will return the numeric value, otherwise will return NaN.
        /// </returns> 
        public static double getNumber(string text) {
            double value = 0;

            // Uses the current culture with thousands separators allowed, so the same text can
            // give different values on different machines.
            if (double.TryParse(text, out value)) {
                return value;
            }
            return double.NaN;
        }

        /// <summary>
        /// Convert the int unicode in a char to use it.
        /// </summary>
        /// <param name="intValue">
        ///   The char unicode.
        /// </param>
        /// <returns>
        ///   The char.
        /// </returns>
        public static string getCharFromIntCode(string intValue) {
            // Decimal text; unparsable or null text gives 0. The cast keeps 16 bits, so "65601"
            // gives the same character as "65".
            return ((char)getIntegerValue(intValue, 0)).ToString();
        }

        /// <summary>
        /// Convert the hex unicode in a char to use it.
        /// </summary>
        /// <param name="unicode">
        ///   The hex char unicode.
        /// </param>
        /// <returns>
        ///   The char.
        /// </returns>
        public static string getCharFromHexCode(string unicode) {
            return ((char)getIntFromHexCode(unicode)).ToString();
        }

        public static int getIntFromHexCode(string unicode) {
            // Hex digits without a "0x" prefix. Eight digits above 7FFFFFFF come back negative,
            // and longer input overflows. Invalid text throws rather than falling back.
            return System.Int32.Parse(unicode, System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        ///  Convert a string to an int.
        /// </summary>
        /// <param name="value">
        /// String with the integer value
        /// </param>
        /// <param name="def">
        /// Default int value is the string could not be converted
        /// </param>
        /// <returns>
        ///   The integer value.
        /// </returns>
        public static int getIntegerValue(string value, int def) {

            // Null returns the default. Text with a dot is cut at the first dot, so "12.9" gives
            // 12, "-3.5" gives -3, and ".5" gives the default. The cut part has no dot, so there
            // is at most one recursion.
            if (value == null)
                return def;

            int integerValue = 0;
            if (int.TryParse(value, out integerValue)) {
                return integerValue;
            } else {
                if (value.IndexOf(".") > -1) {
                    return getIntegerValue(value.Substring(0, value.IndexOf(".")), def);
                }
            }
            return def;
        }

        /// <summary>
        ///  Convert a string to a double.
        /// </summary>
        /// <param name="value">
        /// String with the double value
        /// </param>
        /// <param name="def">
        /// Default double value is the string could not be converted
        /// </param>
        /// <returns>
        ///   The double value.
        /// </returns>
        public static double getDoubleValue(string value, double def) {
            double doubleValue = 0;

            // Null or unparsable text gives def. Parsing follows the current culture.
            if (double.TryParse(value, out doubleValue)) {
                return doubleValue;
            }
            return def;
        }

        public static bool getBooleanValue(string value, bool def) {
            bool booleanValue = false;
            // Accepts "true" or "false" in any case, with surrounding white space. Anything else,
            // including "1", gives def.
            if (bool.TryParse(value, out booleanValue)) {
                return booleanValue;
            }
            return def;
        }

        public static string getHexCodeFromInt(int value) {
            // Uppercase, unpadded. Negative values come out as eight-digit two's complement, for
            // example -1 gives "FFFFFFFF".
            return string.Format("{0:X}", value);
        }

        public static string getCharFromInt(int unicode)
        {
            // The cast keeps 16 bits, so values above FFFF yield one truncated character rather
            // than a surrogate pair.
            return "" + (char)(unicode);
        }
    }
}
