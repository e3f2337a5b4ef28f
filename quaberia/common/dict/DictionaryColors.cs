/*
 * Looks up colour names and '#'-prefixed hex codes in StaticInfo.allColorsNames, a table of
 * name=HEX entries separated by ';'. getColor turns its input into a hex code through getColorCode
 * and strips the '#'. It then asks getColorName for a matching name, so the ColorInfo holds the
 * hex plus either a name or, when no entry matches, the upper-cased hex itself.
 */
using System;
using quaberia;
using quaberia.common;
using quaberia.common.util;

namespace quaberia.common.dict{

    public class DictionaryColors
    {
        /// <summary>
        /// name must be non-empty because its first character is read. getColorCode always returns
        /// a '#'-prefixed string, so cutting one character leaves bare hex.
        /// </summary>
        public static ColorInfo getColor(String name, int def)
        {
            if (name == null)
                return null;

            String code = name;
            if (code[0] != '#')
            {
                code = getColorCode(name);
            }
            code = StringEx.JavaSubstring(code, 1, code.Length);
            String colorName = getColorName(code);
            return new ColorInfo(code, colorName);
        }

        public static String getColorCode(String name)
        {
            if (name == null)
                return "#000000";
            if (name[0] == '#')
                return name;
            name = name.ToLower();
            String colorsList = StaticInfo.allColorsNames;
            // Input is lower-cased before the search, so only entries spelled in lower case can
            // match, and an entry matches only when a ';' comes before it.
            if (StringEx.JavaIndexOf(colorsList, ";" + name + "=") > -1)
            {
                int index = StringEx.JavaIndexOf(colorsList, ";" + name + "=");
                int index2 = StringEx.JavaIndexOf(colorsList, ";", index + 1);
                // Skips the ';', the name and the '=': in ";red=FF0000;" the hex runs from 0+2+3=5
                // up to the next ';'.
                return "#" + StringEx.JavaSubstring(colorsList, index + 2 + name.Length, index2);
            }
            return "#000000";
        }

        public static String getColorName(String code)
        {
            if (code == null)
                return null;
            if (code[0] == '#')
            {
                code = StringEx.JavaSubstring(code, 1, code.Length);
            }
            code = code.ToUpper();
            String colorsList = StaticInfo.allColorsNames;
            if (StringEx.JavaIndexOf(colorsList, "=" + code + ";") > -1)
            {
                int index = StringEx.JavaIndexOf(colorsList, "=" + code + ";");
                // Searches backward from the '=' to the ';' that opens the entry, so in
                // ";red=FF0000;" the name is the text from index 1 up to the '='.
                int index2 = colorsList.LastIndexOf(";", index);
                return StringEx.JavaSubstring(colorsList, index2 + 1, index);
            }
            return code;
        }
    }
}
