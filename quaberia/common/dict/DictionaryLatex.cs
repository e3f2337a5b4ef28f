/*
 * Looks up LaTeX-style symbol codes in the shared pipe-delimited string StaticInfo.latexEntities.
 * It converts between codes, hex Unicode values and characters, and classifies single tokens as
 * braces, brackets, vectors or dots. The lookups read the table as adjacent fields, with each hex
 * value immediately before its code: a code's value is the field to its left, and a value's code
 * is the field to its right.
 */
using System;
using quaberia.implspec;

namespace quaberia.common.dict
{
	public class DictionaryLatex
	{
		public static bool hasSymbolsStartWith(string code)
		{
			string latexEntities = StaticInfo.latexEntities;
			// A prefix test: it matches any field that begins with code, not only a whole field.
			return latexEntities.IndexOf("|" + code, StringComparison.Ordinal) > -1;
		}

		public static bool hasSymbol(string code)
		{
			string latexEntities = StaticInfo.latexEntities;
			return latexEntities.IndexOf("|" + code + "|", StringComparison.Ordinal) > -1;
		}

		public static string getUnicodeCharForCode(string code)
		{
			string unicode = getUnicodeValueForCode(code);
			if (unicode == null) return null;
			return Dictionary.getCharFromHexCode(unicode);
		}

		public static string getUnicodeValueForCode(string code)
		{
			string latexEntities = StaticInfo.latexEntities;
			int index = latexEntities.IndexOf("|" + code + "|", StringComparison.Ordinal);
			if (index == -1)
				return null;
			// Searches back from the pipe before the code to the previous pipe. For a table
			// containing |H|c|, code c is found at its leading pipe, and the text between the two
			// pipes gives H.
			int startindex = latexEntities.LastIndexOf("|", index - 1, StringComparison.Ordinal);
			return latexEntities.Substring(startindex + 1, index - startindex - 1);
		}

		public static string getCodeFromUnicodeChar(string unicodeChar)
		{
			if (unicodeChar.Length < 1) return null;

			int unicodeCharIntValue = unicodeChar[0];

			string unicode = QuabeRiaTransform.getHexCodeFromInt(unicodeCharIntValue).ToUpper();

			return getCodeFromUnicodeValue(unicode);
		}

		public static string getCodeFromUnicodeValue(string unicode)
		{
			// Leading zeros are stripped, so a padded value such as 00AB is looked up as AB.
			// Matching is ordinal, so letter case must match the table.
			while (unicode.IndexOf("0", StringComparison.Ordinal) == 0)
			{
				unicode = unicode.Substring(1);
			}

			string latexEntities = StaticInfo.latexEntities;

			int index = latexEntities.IndexOf("|" + unicode + "|", StringComparison.Ordinal);

			if (index == -1)
				return null;

			// Skips past the pipe, value and pipe to the start of the next field, which holds the
			// code.
			index = index + unicode.Length + 2;
			int endindex = latexEntities.IndexOf("|", index, StringComparison.Ordinal);

			return latexEntities.Substring(index, endindex - index);
		}

		public static bool isBrace(string c)
		{
			// The braces' entity names, as a script's text arrives converted.
			if ("\\OverBrace".Equals(c) || "\\UnderBrace".Equals(c))
			{
				return true;
			}
			if (c == null || c.Length != 1)
			{
				return false;
			}
			int charCode = c[0];
			// A single character is compared by its uppercase hex form against fixed code strings.
			string timeString = QuabeRiaTransform.getHexCodeFromInt(charCode).ToUpper();

			// bottom brace
			if ("23DF".Equals(timeString) || "FE38".Equals(timeString))
			{
				return true;
			}

			if ("23DE".Equals(timeString) || "FE37".Equals(timeString))
			{
				return true;
			}
			return false;
		}

		public static bool isBracket(string c)
		{
			if (c == null || c.Length < 1)
			{
				return false;
			}
			if (c.Equals("\\tbrk"))
			{
				return true;
			}
			if (c.Equals("\\bbrk"))
			{
				return true;
			}
			return false;
		}

		public static bool isVector(string c)
		{
			if (c == null || c.Length < 1)
			{
				return false;
			}
			// if start with -- mapping for latex, associate right arrow
			if (c.Equals("\\to"))
			{
				return true;
			}

			// Only the first character is tested, so a longer string that starts with this
			// character also counts.
			int charCode = c[0];

			// associate right arrow
			if (charCode == 8594)
			{
				return true;
			}
			return false;
		}

		public static bool isDot(string c)
		{
			if (c == null || c.Length < 1)
			{
				return false;
			}

			if (c.Equals("."))
			{
				return true;
			}

			return false;
		}
	}
}
