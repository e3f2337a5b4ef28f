/*
 * Converts MathML length strings into pixel values. getLength first rewrites named sizes and named
 * math spaces into percentages or em values. It then returns a bare number unscaled, or scales the
 * number in front of the first recognised unit: by the parent font size for em, ex and %, or by
 * the static pixels-per-centimetre ratio for physical units. isLength and getLineThickness are
 * built on getLength, and setPxCm changes the ratio for every later conversion.
 */
using System;

using quaberia.implspec;


namespace quaberia.common.dict
{
    public class LengthUtil
    {
        /// <summary>
        /// Shared by every conversion; results for in, cm, mm, pt and pc scale with it.
        /// </summary>
        private static double pxCm = 37.79;//number of px in 1 cm for screen

        public static double getPxCm()
        {
            return pxCm;
        }

        public static void setPxCm(double pxCm)
        {
            LengthUtil.pxCm = pxCm;
        }

        /// <summary>
        /// Measured against a font size of 100, so only results strictly above zero count; empty or
        /// unrecognised text and negative spaces such as "negativethin" give false.
        /// </summary>
        public static bool isLength(String value)
        {
            return getLength(value, 100) > 0;
        }


        /// <summary>
        /// Keywords map to fixed em fractions and anything else goes through getLength; the result
        /// is clamped to at least 1. With parentFontSize 20, "medium" gives 0.09 × 20 × 0.7 = 1.26,
        /// while "thin" gives 0.49 and is raised to 1.
        /// </summary>
        public static double getLineThickness(String value, double parentFontSize)
        {
            double lineThickness = 0;
            if ("thin".Equals(value))
            {
                lineThickness = getLength("0.035em", parentFontSize);
            }
            else if ("medium".Equals(value))
            {
                lineThickness = getLength("0.09em", parentFontSize);
            }
            else if ("thick".Equals(value))
            {
                lineThickness = getLength("0.18em", parentFontSize);
            }
            else
            {
                lineThickness = getLength(value, parentFontSize);
            }

            if (lineThickness < 1)
            {
                lineThickness = 1;
            }

            return lineThickness;
        }

        public static double getLength(String text, double parentFontSize)
        {

            // Null or empty text means no length.
            if ((text == null || text.Equals("")))
            {
                return 0;
            }
            // Keyword matching is case-sensitive, because it runs before the text is lowercased.
            if (text.Equals("small"))
            {
                text = "80%";
            }
            else if (text.Equals("normal"))
            {
                text = "100%";
            }
            else if (text.Equals("big"))
            {
                text = "120%";
            }
            else if ((text.Equals("veryverythin") || text.Equals("veryverythinmathspace")))
            {
                text = "0.0555556em";

            }
            else if ((text.Equals("tight") || text.Equals("verythin") || text.Equals("verythinmathspace")))
            {
                text = "0.111111em";
            }
            else if ((text.Equals("thin") || text.Equals("thinmathspace")))
            {
                text = "0.166667em";
            }
            else if ((text.Equals("medium") || text.Equals("mediummathspace")))
            {
                text = "0.222222em";

            }
            else if ((text.Equals("thick") || text.Equals("thickmathspace")))
            {
                text = "0.277778em";
                    
            }
            else if ((text.Equals("loose") || text.Equals("verythick") || text.Equals("verythickmathspace")))
            {
                text = "0.333333em";
                    
            }
            else if ((text.Equals("veryverythick") || text.Equals("veryverythickmathspace")))
            {
                text = "0.388889em";

            }
            else if ((text.Equals("negativeveryverythin") || text.Equals("negativeveryverythinmathspace")))
            {
                text = "-0.0555556em";

            }
            else if ((text.Equals("negativeverythin") || text.Equals("negativeverythinmathspace")))
            {
                text = "-0.111111em";

            }
            else if ((text.Equals("negativethin") || text.Equals("negativethinmathspace")))
            {
                text = "-0.166667em";

            }
            else if ((text.Equals("negativemedium") || text.Equals("negativemediummathspace")))
            {
                text = "-0.222222em";

            }
            else if ((text.Equals("negativethick") || text.Equals("negativethickmathspace")))
            {
                text = "-0.277778em";

            }
            else if ((text.Equals("negativeverythick") || text.Equals("negativeverythickmathspace")))
            {
                text = "-0.333333em";

            }
            else if ((text.Equals("negativeveryverythick") || text.Equals("negativeveryverythickmathspace")))
            {
                text = "-0.388889em";

            }
            text = text.ToLower();
            // A value that QuabeRiaTransform accepts as a plain number is returned with no unit
            // scaling.
            double number = QuabeRiaTransform.getNumber(text);
            if (QuabeRiaTransform.isNumber(number))
            {
                return number;
            }
            // Units are tested in this order and the first substring found wins, with the number
            // taken from the text before it. One em is counted as 0.7 of the font size, so "2em"
            // at size 20 gives 28.
            if (StringEx.JavaIndexOf(text, "em") > -1)
            {
                return getNumberUnit(text, "em") * parentFontSize * .7;
            }


            if (StringEx.JavaIndexOf(text, "%") > -1)
            {
                // For example, "150%" at size 20 gives 30.
                return (getNumberUnit(text, "%") * parentFontSize) / 100;
            }

            if (StringEx.JavaIndexOf(text, "ex") > -1)
            {
                // One ex is counted as 0.35 of the font size, half of an em here.
                return getNumberUnit(text, "ex") * parentFontSize * .35;
            }

            if (StringEx.JavaIndexOf(text, "px") > -1)
            {
                return getNumberUnit(text, "px");
            }

            if (StringEx.JavaIndexOf(text, "in") > -1)
            {
                // One inch is 2.54 cm, so "1in" gives about 95.99 px at the default ratio.
                return getNumberUnit(text, "in") * 2.54 * pxCm;
            }

            if (StringEx.JavaIndexOf(text, "cm") > -1)
            {
                return getNumberUnit(text, "cm") * pxCm;
            }
            if (StringEx.JavaIndexOf(text, "mm") > -1)
            {
                return (getNumberUnit(text, "mm") * pxCm) / 10;
            }
            if (StringEx.JavaIndexOf(text, "pt") > -1)
            {
                // A point is 1/72 inch: "12pt" gives 12 × 2.54 × 37.79 / 72 ≈ 16.0 px.
                return ((getNumberUnit(text, "pt") * 2.54) * pxCm) / 72;
            }
            if (StringEx.JavaIndexOf(text, "pc") > -1)
            {
                // A pica is 12 points, so "1pc" also comes to about 16.0 px.
                return getNumberUnit(text, "pc") * 2.54 * pxCm * 12 / 72;
            }
            // Text that is neither a plain number nor contains a recognised unit gives 0.
            return 0;
        }

        /// <summary>
        /// Uses the same substring tests as getLength, so any text containing one of the unit
        /// strings counts.
        /// </summary>
        public static bool hasUnits(String text)
        {
            if (StringEx.JavaIndexOf(text, "em") > -1)
            {
                return true;
            }


            if (StringEx.JavaIndexOf(text, "%") > -1)
            {
                return true;
            }

            if (StringEx.JavaIndexOf(text, "ex") > -1)
            {
                return true;
            }

            if (StringEx.JavaIndexOf(text, "px") > -1)
            {
                return true;
            }

            if (StringEx.JavaIndexOf(text, "in") > -1)
            {
                return true;
            }

            if (StringEx.JavaIndexOf(text, "cm") > -1)
            {
                return true;
            }
            if (StringEx.JavaIndexOf(text, "mm") > -1)
            {
                return true;
            }
            if (StringEx.JavaIndexOf(text, "pt") > -1)
            {
                return true;
            }
            if (StringEx.JavaIndexOf(text, "pc") > -1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Parses the text before the first occurrence of unit ("2.5em" gives "2.5") through
        /// getDoubleValue, with 0 as its second argument.
        /// </summary>
        private static double getNumberUnit(String text, String unit)
        {
            String value = StringEx.JavaSubstring(text, 0, StringEx.JavaIndexOf(text, unit));
            return QuabeRiaTransform.getDoubleValue(value, 0);
        }

    }
}
