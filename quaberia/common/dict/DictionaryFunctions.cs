/*
 * Keeps two comma-separated lists of the same math function names in the same order, one with a
 * LaTeX backslash and one without, and splits each into an array on first request, then reuses
 * that array. isLatexFunction looks a token up in the backslash list by exact match.
 */
namespace quaberia.common.dict 
{
    using System;

    /// <summary>
    /// Contains of the Math functions like sin, ln
    /// </summary>
    public class DictionaryFunctions 
    {

        /// <summary>
        /// Longer names come before the names they start with, as in \arcsinh, \arcsin, \sinh,
        /// \sin. The leading and trailing commas give the split array an empty first and last
        /// entry.
        /// </summary>
        private static string value = ",\\arcsinh,\\arccosh,\\arctanh,\\arccsch,\\arcsech,\\arccoth," + 
        "\\arcsin,\\arccos,\\arctan,\\arccsc,\\arcsec,\\arccot," +
        "\\sinh,\\cosh,\\tanh,\\csch,\\sech,\\coth," +
        "\\sin,\\cos,\\tan,\\csc,\\sec,\\cot,\\log,\\ln,\\lg," +
        "\\min,\\max,\\inf,\\sup,\\exp,\\ker,\\deg,\\gcd,\\det,\\hom,\\arg,\\dim,\\Pr,\\lim,";

        /// <summary>
        /// Index i here holds the same name as index i in value, without the backslash, so the two
        /// split arrays line up entry for entry.
        /// </summary>
        private static string replaceValue = ",arcsinh,arccosh,arctanh,arccsch,arcsech,arccoth," +
        "arcsin,arccos,arctan,arccsc,arcsec,arccot," +
        "sinh,cosh,tanh,csch,sech,coth," +
        "sin,cos,tan,csc,sec,cot,log,ln,lg,min,max,inf,sup,exp,ker,deg,gcd,det,hom,arg,dim,Pr,lim,";

        private static string[] valueS = null;
        public static string[] getLatexFunctions()
        {
            // Splits only on the first call; later calls return the same array instance, so a
            // caller that writes into it changes it for every later caller.
            if (valueS == null)
                valueS = value.Split(',');
            return valueS;
        }

        private static string[] replaceValueS = null;
        /// <summary>
        /// Gets list of functions for replacing
        /// </summary>
        /// <returns>the list of functions</returns>
        public static string[] getReplaceLatexFunctions()
        {
            if (replaceValueS == null)
                replaceValueS = replaceValue.Split(',');
            return replaceValueS; 
        }
        /// <summary>
        /// Is it Latex function
        /// </summary>
        /// <param name="text">text</param>
        /// <returns>true or false</returns>
        public static bool isLatexFunction(String text)
        {
            // Called only so that valueS is filled; the loop below reads the field directly.
            getLatexFunctions();
            for (int i = 0; i < valueS.Length; i++)
            {
                // The match is exact and case-sensitive: "\sin" matches, "sin" and "\Sin" do not,
                // and an empty string matches the empty end entries.
                if ( valueS[i] .Equals( text)) 
                    return true;
            }
            return false;
        }


    }
}
