/*
 * Keeps a process-wide registry of font families and finds which MathMLFont draws a given
 * character in a given mathvariant. getFontInfoForChar tries the requested family first, then the
 * default family. When searchSymbolInAllFonts is on, it then tries each name in the
 * comma-separated availableFontFamilies list that has not been tried yet. Within each family,
 * getMathMLFontForFamily steps the variant down through MathMLStyle.getDefault until "normal".
 * Families must be registered with addFamilyInfo, and the default name set, before any lookup,
 * because every search matches names against the registered list.
 */
using System;

namespace quaberia.renderer.fontutil
{
    public class DictionaryFonts
    {
        private static bool searchSymbolInAllFonts = false;
        private static String availableFontFamilies = "";
        private static String defaultFontFamily = "";
        /// <summary>
        /// Created on first use by getFamilies; entries are searched in the order they were added.
        /// </summary>
        private static java.util.List families = null;

        public static MathMLFont getFontInfoForChar(String family, String mathvariant, String c)
        {
            String verifiedFamilies = "";
	        FamilyInfo info = getFamily(family);
	        // An unknown requested family throws here instead of falling back.
	        if (info == null) {
                throw new Exception("No configuration for family:" + family);
	        }
	        MathMLFont font = getMathMLFontForFamily(info, mathvariant, c);
	        if (font != null) return font;
	        // Tried names are kept as ",A,B," so getNextFamily can test membership with a
	        // comma-bounded substring search that cannot match part of a longer name.
	        verifiedFamilies = "," + info.getFamilyName() + ",";
	        //verifica em outra familia
	        if (!family.Equals(defaultFontFamily)) {
		        info = getFamily(defaultFontFamily);
		        font = getMathMLFontForFamily(info, mathvariant, c);
		        if (font != null) return font;
		        verifiedFamilies += info.getFamilyName() + ",";
	        }
	        //verifica em qualquer familia
	        if (searchSymbolInAllFonts) {
		        info = getNextFamily(verifiedFamilies);
		        while(info != null) {
			        verifiedFamilies += info.getFamilyName() + ",";
			        
			        font = getMathMLFontForFamily(info, mathvariant, c);
			        if (font != null) return font;
			        info = getNextFamily(verifiedFamilies);
		        }
	        }
	        return null;
        }

        private static FamilyInfo getNextFamily(String verifiedFamilies)
        {
            // Returns the first listed name not yet in verifiedFamilies. The list is split on
            // commas without trimming, so names must match registered names exactly.
            String[] availFamilies = availableFontFamilies.Split(new Char[] { ',' });
            for (int i = 0; i < availFamilies.Length; i++)
            {
                if (StringEx.JavaIndexOf(verifiedFamilies, "," + availFamilies[i] + ",") == -1)
                {
                    return getFamily(availFamilies[i]);
                }
            }
            return null;
        }

        private static MathMLFont getMathMLFontForFamily(FamilyInfo familyInfo, String mathvariant, String c)
        {
            MathMLFont font = familyInfo.getMathMLFont(mathvariant, c);
            if (font != null)
            {
                return font;
            }
            // For example, "sans-serif-bold-italic" is tried, then "bold-italic", "bold" and
            // "normal"; the loop ends once "normal" has been tried.
            while (!"normal".Equals(mathvariant))
            {
                mathvariant = quaberia.common.MathMLStyle.getDefault(mathvariant);
                font = familyInfo.getMathMLFont(mathvariant, c);
                if (font != null)
                {
                    return font;
                }

            }

            return null;
        }

        public static String getFamilyName(String mathvariant)
        {
            // Returns the first registered family that has a font for the variant, or the default
            // name if none does.
            for (int i = 0; i < getFamilies().size(); i++)
            {
                FamilyInfo info = (FamilyInfo)getFamilies().get(i);
                if (info.hasFontForMathvariant(mathvariant))
                    return info.getFamilyName();
            }
            return defaultFontFamily;
        }

        private static FamilyInfo getFamily(String family)
        {
            if (family == null || family.Length == 0 || family == "")
            {
                family = defaultFontFamily;
            }

            for (int i = 0; i < getFamilies().size(); i++)
            {
                FamilyInfo info = (FamilyInfo)getFamilies().get(i);
                if (info.getFamilyName().Equals(family))
                    return info;
            }
            return null;
        }

        public static java.util.List getFamilies()
        {
            if (families == null)
            {
                families = new java.util.ArrayList();
            }
            return families;
        }

        public static void addFamilyInfo(FamilyInfo info)
        {
            getFamilies().add(info);
        }

        public static MathMLFont getDefaultFont()
        {
            FamilyInfo info = getFamily(defaultFontFamily);
            // Returns the default family's normal font for the character "X".
            return info.getMathMLFont("normal", "X");
        }

        public static String getAvailableFontFamilies()
        {
            return availableFontFamilies;
        }

        public static void setAvailableFontFamilies(String _availableFontFamilies)
        {
            availableFontFamilies = _availableFontFamilies;
        }

        public static String getDefaultFontFamily()
        {
            return defaultFontFamily;
        }

        public static void setDefaultFontFamily(String _defaultFontFamily)
        {
            defaultFontFamily = _defaultFontFamily;
        }

        public static bool isSearchSymbolInAllFonts()
        {
            return searchSymbolInAllFonts;
        }

        public static void setSearchSymbolInAllFonts(bool _searchSymbolInAllFonts)
        {
            searchSymbolInAllFonts = _searchSymbolInAllFonts;
        }
    }
}
