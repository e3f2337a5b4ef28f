/*
 * Turns the mathematical alphanumeric characters U+1D400–U+1D7FF into values that name a MathML
 * variant and a base character. Both string walkers fold such a character into one value by
 * subtracting 65536 from its code point, so U+1D400 becomes 54272, the lowest value changeChar
 * accepts. changeChar then returns text such as "bold:" followed by the base character from
 * QuabeRiaTransform.getCharFromInt, or null when no block matches. changeKnownChars also maps
 * three further ranges of single units onto ASCII letters and digits.
 */
namespace quaberia.common.dict
{
    using System;
    using quaberia.implspec;

    /// <summary>
    /// MathML variants dictionary
    /// </summary>
    public class DictionaryMathMLFonts
    {

        /// <summary>
        /// Decodes a surrogate pair only when its code point lies in U+1D400–U+1D7FF, and then
        /// skips the low half; every other unit, including the halves of other pairs, is handled on
        /// its own. Example: the pair D835 DC00 decodes to 0x1D400 = 119808, which is above 65536
        /// and becomes 54272. A single unit is at most 65535, so the subtraction below only ever
        /// applies to decoded pairs.
        /// </summary>
        public static string changeCharsOver10000(string text)
        {
            string result = "";
            for (int i = 0; i < text.Length; i++)
            {
                int ch = (int)text[i];
                // The i + 1 bound keeps a high surrogate at the very end from reading past the
                // text; such a unit passes through unchanged.
                if (char.IsHighSurrogate(text[i]) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
                {
                    int codePoint = char.ConvertToUtf32(text[i], text[i + 1]);
                    // Only the mathematical alphanumerics (1D400-1D7FF) have a changeChar entry.
                    if (codePoint >= 0x1D400 && codePoint <= 0x1D7FF)
                    {
                        ch = codePoint;
                        i++;
                    }
                }
                // Folds the decoded point into 54272–55295, the range changeChar and
                // changeKnownChars work with; 0x1D7FF becomes 55295.
                if(ch > 65536)
                    ch -= 65536;
                // Each pair or single unit produces exactly one getCharFromInt call, whose result
                // is appended as text.
                result += QuabeRiaTransform.getCharFromInt(ch) + "";
            }
            return result;
        }

        /// <summary>
        /// Change character into another style
        /// </summary>
        /// <param name="value">math character</param>
        /// <returns>another math character</returns>
        public static string changeChar(int value)
        {
            // ch stays 0 unless a range below sets it. Each block sets ch for its capitals,
            // lowercase and, where present, digits, then returns at its own combined range test,
            // so no later assignment can replace an earlier block's result. Latin blocks are 52
            // values: 26 mapped onto 65 upward and 26 onto 97 upward. Example: 54299 is 1 past
            // 54298, giving 98 and "bold:b".
            int ch = 0;
            if (value >= 54272 && value <= 54297)
                ch = 65 + value - 54272;
            if (value >= 54298 && value <= 54323)
                ch = 97 + value - 54298;
            // Digits sit in a separate run, 55246–55295, split into five groups of ten for bold,
            // double-struck, sans-serif, bold-sans-serif and monospace; the other styles have no
            // digits. Example: 55258 is 2 past 55256, so it returns double-struck with 50.
            if (value >= 55246 && value <= 55255)
                ch = 48 + value - 55246;
            if ((value >= 54272 && value <= 54323) || (value >= 55246 && value <= 55255))
                return "bold:" + QuabeRiaTransform.getCharFromInt(ch);
            if (value >= 54324 && value <= 54349)
                ch = 65 + value - 54324;
            if (value >= 54350 && value <= 54375)
                ch = 97 + value - 54350;
            if (value >= 54324 && value <= 54375)
                return "italic:" + QuabeRiaTransform.getCharFromInt(ch);
            if (value >= 54376 && value <= 54401)
                ch = 65 + value - 54376;
            if (value >= 54402 && value <= 54427)
                ch = 97 + value - 54402;
            if (value >= 54376 && value <= 54427)
                return "bold-italic:" + QuabeRiaTransform.getCharFromInt(ch);
            if (value >= 54428 && value <= 54453)
                ch = 65 + value - 54428;
            if (value >= 54454 && value <= 54479)
                ch = 97 + value - 54454;
            if (value >= 54428 && value <= 54479)
                return "script:" + QuabeRiaTransform.getCharFromInt(ch);
            if (value >= 54480 && value <= 54505)
                ch = 65 + value - 54480;
            if (value >= 54506 && value <= 54531)
                ch = 97 + value - 54506;
            if (value >= 54480 && value <= 54531)
                return "bold-script:" + QuabeRiaTransform.getCharFromInt(ch);
            if (value >= 54532 && value <= 54557)
                ch = 65 + value - 54532;
            if (value >= 54558 && value <= 54583)
                ch = 97 + value - 54558;
            if (value >= 54532 && value <= 54583)
                return "fraktur:" + QuabeRiaTransform.getCharFromInt(ch);
            if (value >= 54584 && value <= 54609)
                ch = 65 + value - 54584;
            if (value >= 54610 && value <= 54635)
                ch = 97 + value - 54610;
            if (value >= 55256 && value <= 55265)
                ch = 48 + value - 55256;
            if ((value >= 54584 && value <= 54635) || (value >= 55256 && value <= 55265))
                return "double-struck:" + QuabeRiaTransform.getCharFromInt(ch);
            if (value >= 54636 && value <= 54661)
                ch = 65 + value - 54636;
            if (value >= 54662 && value <= 54687)
                ch = 97 + value - 54662;
            if (value >= 54636 && value <= 54687)
                return "bold-fraktur:" + QuabeRiaTransform.getCharFromInt(ch);
            if (value >= 54688 && value <= 54713)
                ch = 65 + value - 54688;
            if (value >= 54714 && value <= 54739)
                ch = 97 + value - 54714;
            if (value >= 55266 && value <= 55275)
                ch = 48 + value - 55266;
            if ((value >= 54688 && value <= 54739) || (value >= 55266 && value <= 55275))
                return "sans-serif:" + QuabeRiaTransform.getCharFromInt(ch);
            if (value >= 54740 && value <= 54765)
                ch = 65 + value - 54740;
            if (value >= 54766 && value <= 54791)
                ch = 97 + value - 54766;
            if (value >= 55276 && value <= 55285)
                ch = 48 + value - 55276;
            if ((value >= 54740 && value <= 54791) || (value >= 55276 && value <= 55285))
                return "bold-sans-serif:" + QuabeRiaTransform.getCharFromInt(ch);
            if (value >= 54792 && value <= 54817)
                ch = 65 + value - 54792;
            if (value >= 54818 && value <= 54843)
                ch = 97 + value - 54818;
            if (value >= 54792 && value <= 54843)
                return "sans-serif-italic:" + QuabeRiaTransform.getCharFromInt(ch);
            if (value >= 54844 && value <= 54869)
                ch = 65 + value - 54844;
            if (value >= 54870 && value <= 54895)
                ch = 97 + value - 54870;
            if (value >= 54844 && value <= 54895)
                return "sans-serif-bold-italic:" + QuabeRiaTransform.getCharFromInt(ch);
            if (value >= 54896 && value <= 54921)
                ch = 65 + value - 54896;
            if (value >= 54922 && value <= 54947)
                ch = 97 + value - 54922;
            if (value >= 55286 && value <= 55295)
                ch = 48 + value - 55286;
            if ((value >= 54896 && value <= 54947) || (value >= 55286 && value <= 55295))
                return "monospace:" + QuabeRiaTransform.getCharFromInt(ch);
            // Values 54948–54951 fall between the monospace block and this one and match no test,
            // so they reach the final null. Each Greek block spans 58 values: 25 mapped from base
            // 913 except offset 17, which gets the fixed 1012, then one value mapped to 8711, then
            // 25 mapped from base 945, then seven values mapped one by one. Example: 54953 gives
            // 914 and 54978 gives 945.
            if ((value >= 54952 && value <= 54976) && (value != 54969))
                ch = 913 + value - 54952;
            // The range test above leaves this offset out, so this fixed value is the only one
            // written for it.
            if (value == 54969)
                ch = 1012;
            if (value == 54977)
                ch = 8711;
            if (value >= 54978 && value <= 55002)
                ch = 945 + value - 54978;
            if (value == 55003)
                ch = 8706;
            if (value == 55004)
                ch = 8714;
            if (value == 55005)
                ch = 977;
            if (value == 55006)
                ch = 1008;
            if (value == 55007)
                ch = 981;
            if (value == 55008)
                ch = 1009;
            if (value == 55009)
                ch = 982;
            // Bold Greek returns the same "bold:" prefix as bold Latin and digits, so the prefix
            // alone does not tell them apart.
            if (value >= 54952 && value <= 55009)
                return "bold:" + QuabeRiaTransform.getCharFromInt(ch);
            // The next four Greek blocks repeat this layout, each 58 values after the previous
            // one: italic at 55010, bold-italic at 55068, bold-sans-serif at 55126 and
            // sans-serif-bold-italic at 55184.
            if ((value >= 55010 && value <= 55034) && (value != 55027))
                ch = 913 + value - 55010;
            if (value == 55027)
                ch = 1012;
            if (value == 55035)
                ch = 8711;
            if (value >= 55036 && value <= 55060)
                ch = 945 + value - 55036;
            if (value == 55061)
                ch = 8706;
            if (value == 55062)
                ch = 8714;
            if (value == 55063)
                ch = 977;
            if (value == 55064)
                ch = 1008;
            if (value == 55065)
                ch = 981;
            if (value == 55066)
                ch = 1009;
            if (value == 55067)
                ch = 982;
            if (value >= 55010 && value <= 55067)
                return "italic:" + QuabeRiaTransform.getCharFromInt(ch);
            if ((value >= 55068 && value <= 55092) && (value != 55085))
                ch = 913 + value - 55068;
            if (value == 55085)
                ch = 1012;
            if (value == 55093)
                ch = 8711;
            if (value >= 55094 && value <= 55118)
                ch = 945 + value - 55094;
            if (value == 55119)
                ch = 8706;
            if (value == 55120)
                ch = 8714;
            if (value == 55121)
                ch = 977;
            if (value == 55122)
                ch = 1008;
            if (value == 55123)
                ch = 981;
            if (value == 55124)
                ch = 1009;
            if (value == 55125)
                ch = 982;
            if (value >= 55068 && value <= 55125)
                return "bold-italic:" + QuabeRiaTransform.getCharFromInt(ch);
            if ((value >= 55126 && value <= 55150) && (value != 55143))
                ch = 913 + value - 55126;
            if (value == 55143)
                ch = 1012;
            if (value == 55151)
                ch = 8711;
            if (value >= 55152 && value <= 55176)
                ch = 945 + value - 55152;
            if (value == 55177)
                ch = 8706;
            if (value == 55178)
                ch = 8714;
            if (value == 55179)
                ch = 977;
            if (value == 55180)
                ch = 1008;
            if (value == 55181)
                ch = 981;
            if (value == 55182)
                ch = 1009;
            if (value == 55183)
                ch = 982;
            if (value >= 55126 && value <= 55183)
                return "bold-sans-serif:" + QuabeRiaTransform.getCharFromInt(ch);
            if ((value >= 55184 && value <= 55208) && (value != 55201))
                ch = 913 + value - 55184;
            if (value == 55201)
                ch = 1012;
            if (value == 55209)
                ch = 8711;
            if (value >= 55210 && value <= 55234)
                ch = 945 + value - 55210;
            if (value == 55235)
                ch = 8706;
            if (value == 55236)
                ch = 8714;
            if (value == 55237)
                ch = 977;
            if (value == 55238)
                ch = 1008;
            if (value == 55239)
                ch = 981;
            if (value == 55240)
                ch = 1009;
            if (value == 55241)
                ch = 982;
            if (value >= 55184 && value <= 55241)
                return "sans-serif-bold-italic:" + QuabeRiaTransform.getCharFromInt(ch);
            // Reached for values below 54272, in the 54948–54951 gap, from 55242 to 55245, or
            // above 55295; callers get null, not an empty string.
            return null;
        }
        /// <summary>
        /// Change known character into ASCII value (e.g. SMB into ASCII)
        /// </summary>
        /// <param name="text">text with known characters</param>
        /// <returns>text with known or ASCII characters</returns>
        private static string changeKnownChars(String text)
        {
            // Does the same folding as changeCharsOver10000, but spots the pair by its high unit
            // 55349 alone, then maps three more ranges onto ASCII capitals, lowercase and digits.
            // Any other unit goes through getCharFromInt unchanged.
            string result = "";
            for (int i = 0; i < text.Length; i++)
            {
			    int ch = (int)text[i];
                // 55349 leads every pair in U+1D400–U+1D7FF, so subtracting 2048 from the low unit
                // gives the same value as subtracting 65536 from the code point: low unit 56320
                // gives 54272. The next unit is read without a length check, so the text must not
                // end with 55349.
                if (ch == 55349)
                {
                    i++;
                    ch = ((int)text[i]) - 2048; 
                }
                // Folded values are appended by a plain char cast, not through getCharFromInt, so
                // they stay in the form changeChar takes; a single unit already in 54272–55295
                // takes this path too.
                if (ch >= 54272 && ch <= 55295)
                    result += (char)ch;   
                else {
                    int ch1 = 0;			
                    // Example: 65314 is 1 past 65313 and becomes 66; 65346 becomes 98; 65297
                    // becomes 49.
                    if (ch >= 65313 && ch <= 65338) {
                        ch1 = 65 + ch - 65313;
                    } else {
                        if (ch >= 65345 && ch <= 65370) {
                            ch1 = 97 + ch - 65345;
                        } else {
                            if (ch >= 65296 && ch <= 65305) {
                                ch1 = 48 + ch - 65296;
                            }
                        }
                    }
                    // Every mapped result is at least 48, so ch1 == 0 means no range matched and
                    // the unit is kept as it came.
                    if (ch1 == 0)
                        result += QuabeRiaTransform.getCharFromInt(ch);
                    else
                        result += QuabeRiaTransform.getCharFromInt(ch1);
                }
            }
            return result;
        }

    }
}
