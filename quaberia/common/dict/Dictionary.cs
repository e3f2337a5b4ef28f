/*
 * Thin static wrappers over QuabeRiaTransform that turn hex or decimal code strings into
 * characters and integers, and characters into upper-case hex codes.
 */
using quaberia.implspec;

namespace quaberia.common.dict {

    public class Dictionary {

        /// <summary>
        /// Convert the unicode in a char to use it.
        /// </summary>
        /// <param name="unicode">
        ///   The char unicode.
        /// </param>
        /// <returns>
        ///   The char.
        /// </returns>
        public static string getCharFromHexCode(string unicode) {
            // The hex digits go to Int32.Parse with NumberStyles.HexNumber, so an invalid string
            // throws FormatException instead of returning a default.
            return QuabeRiaTransform.getCharFromHexCode(unicode);
        }

        /// <summary>
        /// Parsed with getIntegerValue and default 0, so "65.7" is cut to 65 and gives "A", while
        /// an unparsable string gives the char with code 0.
        /// </summary>
        public static string getCharFromIntCode(string unicode) {
            return QuabeRiaTransform.getCharFromIntCode(unicode);
        }

        public static int getIntFromHexCode(string unicode) {
            return QuabeRiaTransform.getIntFromHexCode(unicode);
        }

        /// <summary>
        /// Reads only onlyChar[0], so an empty string throws IndexOutOfRangeException; 'A' has code
        /// 65 and gives "41".
        /// </summary>
        public static string getHexCodeFromChar(string onlyChar) {
            int charValueInt = onlyChar[0];
            string charValueHex = getHexCodeFromInt(charValueInt);
            return charValueHex;
        }

        public static string getHexCodeFromInt(int value) {
            string charValueHex = QuabeRiaTransform.getHexCodeFromInt(value);
            charValueHex = charValueHex.ToUpper();
            return charValueHex;
        }

        /// <summary>
        /// An index outside the text returns an empty string instead of throwing.
        /// </summary>
        public static string getHexCodeFromText(string text, int index) {
            if (index > text.Length - 1 || index < 0)
                return "";
            int charValueInt = text[index];
            string charValueHex = getHexCodeFromInt(charValueInt);
            return charValueHex;
        }
    }
}
