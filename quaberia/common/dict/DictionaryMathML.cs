/*
 * Translates between character codes, entity names and characters for math text, using lookups in
 * the delimited strings held by StaticInfo. The main path is convertToChars:
 * replaceEntitiesAndHexCode finds each '&...;' reference and passes it to changeCharForCode, which
 * decodes hex, decimal or named forms, with named ones resolved by getChar against the entity
 * table. replaceIEBug turns some characters back into references for a second decoding pass.
 * replaceDubleChar merges base-plus-combining pairs using the doubleChars tables, and
 * collapsingWhitespace normalises spacing. The other public methods are reverse or membership
 * lookups on the same tables, and every method is static with no shared state.
 */
using System;
using System.Collections;
namespace quaberia.common.dict
{
	using quaberia.common.util;
	using QuabeRiaTransform = quaberia.implspec.QuabeRiaTransform;
	
	/// <summary>
	/// The lookups treat StaticInfo.mathMLEntities as ';'-separated entries of the form
	/// HEX=name=name, where one or more names follow the hex code.
	/// </summary>
	public class DictionaryMathML
	{
		
		/// <summary>
		/// Turns the number into hex text, upper-cases it and reuses the hex lookup, so the result
		/// is the list of names for that code or an empty list.
		/// </summary>
		public static java.util.List getCodesForNumber(int unicode)
		{
			System.String hex = QuabeRiaTransform.getHexCodeFromInt(unicode).ToUpper();
			return getCodesForUnicode(hex);
		}
		
		/// <summary>
		/// Gives the first name for the code, or an empty string when the table has no entry.
		/// </summary>
		public static System.String getFirstCodeForNumber(int unicode)
		{
			java.util.List list = getCodesForNumber(unicode);
			if (list.size() == 0)
			{
				return "";
			}
			return (System.String) list.get(0);
		}
		
		/// <summary>
		/// Works like getFirstCodeForNumber but takes hex text, which getCodesForUnicode normalises
		/// first.
		/// </summary>
		public static System.String getFirstCodeForUnicode(System.String unicode)
		{
			java.util.List list = getCodesForUnicode(unicode);
			if (list.size() == 0)
				return "";
			return (System.String) list.get(0);
		}
		
		public static System.String changeCharForCode(System.String code)
		{
			System.String rez = "";
			// The checks run from most to least specific. '&#x41;' also starts with '&#' and '&',
			// so testing '&#x' first keeps it from being read as decimal or as a name. Each form
			// also needs its first ';' to be the last character, so '&a;b;' matches none.
			if (StringEx.JavaIndexOf(code, "&#x") == 0 && StringEx.JavaIndexOf(code, ";") == code.Length - 1)
			{
				// For '&#x41;' this keeps '41', dropping the three-character prefix and the
				// closing ';'.
				code = StringEx.JavaSubstring(code, 3, code.Length - 1);
				rez = Dictionary.getCharFromHexCode(code);
			}
			else if (StringEx.JavaIndexOf(code, "&#") == 0 && StringEx.JavaIndexOf(code, ";") == code.Length - 1)
			{
				code = StringEx.JavaSubstring(code, 2, code.Length - 1);
				rez = Dictionary.getCharFromIntCode(code);
			}
			else if (StringEx.JavaIndexOf(code, "&") == 0 && StringEx.JavaIndexOf(code, ";") == code.Length - 1)
			{
				// Any other text between '&' and ';' is looked up as a name, and getChar returns
				// an empty string for an unknown one.
				rez = getChar(StringEx.JavaSubstring(code, 1, code.Length - 1));
			}
			
			// Every branch passes through changeCharsOver10000 before returning, including the
			// case where nothing matched.
			rez = DictionaryMathMLFonts.changeCharsOver10000(rez);
			return rez;
		}
		
		
		
		
		
		/// <summary>
		/// Step order matters: references are decoded first, and the character-restoring pass only
		/// sees what decoding produced. The references it rebuilds are decoded in turn. Whitespace
		/// is collapsed last so padding left by earlier steps is removed too.
		/// </summary>
		public static System.String convertToChars(System.String text)
		{
			// Null or empty text is returned unchanged.
			if (text == null || text.Length == 0)
				return text;
			
			text = replaceEntitiesAndHexCode(text);
			text = replaceIEBug(text);
			text = replaceEntitiesAndHexCode(text);
			text = DictionaryMathMLFonts.changeCharsOver10000(text);
			// Pairs are merged after both decoding passes, so a base character and a combining
			// mark that both came from references are seen side by side.
			text = replaceDubleChar(text);
			text = collapsingWhitespace(text);
			return text;
		}
		
		public static System.String getChar(System.String code)
		{
			if (code == null || code.Equals(""))
				return "";
			System.String symbol = "";
			System.String entities = StaticInfo.mathMLEntities;
			// A name may be the last in its entry ('=name;') or be followed by another ('=name=').
			// Both patterns bound the name on each side, so a longer name that only starts with
			// code does not match.
			int sep_pos = StringEx.JavaIndexOf(entities, "=" + code + ";");
			if (sep_pos > - 1)
			{
				// The ';' before the match starts the entry and the first '=' after it ends the
				// hex code. If no ';' precedes it, LastIndexOf gives -1 and the code is read from
				// the start of the table.
				int sep_start = entities.LastIndexOf(";", sep_pos);
				int sep_end = StringEx.JavaIndexOf(entities, "=", sep_start);
				symbol = StringEx.JavaSubstring(entities, sep_start + 1, sep_end);
			}
			else
			{
				sep_pos = StringEx.JavaIndexOf(entities, "=" + code + "=");
				if (sep_pos > - 1)
				{
					int sep_start = entities.LastIndexOf(";", sep_pos);
					int sep_end = StringEx.JavaIndexOf(entities, "=", sep_start);
					symbol = StringEx.JavaSubstring(entities, sep_start + 1, sep_end);
				}
			}
			
			if (symbol.Equals(""))
			{
				return "";
			}
			
			return Dictionary.getCharFromHexCode(symbol);
		}

		private static java.util.List getCodesForUnicode(System.String unicode)
		{
			java.util.List rez = new java.util.ArrayList();
			
			if (unicode.Equals(""))
				return rez;
			
			// Leading zeros are stripped, so '00A0' is searched as 'A0'.
			while (StringEx.JavaIndexOf(unicode, "0") == 0)
			{
				unicode = StringEx.JavaSubstring(unicode, 1, unicode.Length);
			}
			
			unicode = unicode.ToUpper();
			
			// Two specific codes are remapped to other codes before the lookup.
			if (unicode.Equals("20D7"))
				unicode = "2192";
			if (unicode.Equals("8407"))
				unicode = "8594";
			// A four-digit code starting with D gets a leading 1, so 'D435' is searched as
			// '1D435'.
			if (unicode.Length == 4 && StringEx.JavaSubstring(unicode, 0, 1).Equals("D"))
			{
				unicode = "1" + unicode;
			}
			
			System.String entities = StaticInfo.mathMLEntities;
			int sep_pos = StringEx.JavaIndexOf(entities, ";" + unicode + "=");
			if (sep_pos > - 1)
			{
				// This skips the ';', the code and the '=', so the slice starts at the first name.
				// For an entry ';ABC=x=y;' and code 'ABC', the split gives x and y.
				sep_pos = sep_pos + 2 + unicode.Length;
				System.String[] names = StringEx.JavaSubstring(entities, sep_pos, StringEx.JavaIndexOf(entities, ";", sep_pos)).Split('=');
				for (int i = 0; i < names.Length; i++)
				{
					rez.add(names[i]);
				}
			}
			
			return rez;
		}
		
		private static System.String collapsingWhitespace(System.String text)
		{
			// The character with hex code 2003, tabs, newlines and carriage returns all become
			// plain spaces before runs are collapsed.
			text = StringUtil.replace(text, Dictionary.getCharFromHexCode("2003"), " ");
			text = StringUtil.replace(text, "\t", " ");
			text = StringUtil.replace(text, "\n", " ");
			text = StringUtil.replace(text, "\r", " ");
			// The replacement repeats until no double space is left, so a run of any length ends
			// as one space.
			while (StringEx.JavaIndexOf(text, "  ") > - 1)
			{
				text = StringUtil.replace(text, "  ", " ");
			}
			text = StringUtil.replace(text, Dictionary.getCharFromHexCode("A0"), " ");
			text = StringUtil.trim(text);
			return text;
		}
		
		
		/// <summary>
		/// Reverse lookup over the double-character tables. Only four-character text starting with
		/// 'E' is tried, and the tables are checked in the order replaceDubleChar uses them. The
		/// first table that holds text as a combined code gives the answer, and null means none
		/// does.
		/// </summary>
		public static System.String getParentOperator(System.String text)
		{
			if (text == null || text.Length != 4 || StringEx.JavaIndexOf(text, "E") != 0)
				return null;
			
			System.String list = StaticInfo.doubleChars6A;
			if (StringEx.JavaIndexOf(list, "=" + text + ";") > - 1)
			{
				return getParentForDoubleChars(text, list);
			}
			list = StaticInfo.doubleChars331;
			if (StringEx.JavaIndexOf(list, "=" + text + ";") > - 1)
			{
				return getParentForDoubleChars(text, list);
			}
			list = StaticInfo.doubleChars333;
			if (StringEx.JavaIndexOf(list, "=" + text + ";") > - 1)
			{
				return getParentForDoubleChars(text, list);
			}
			list = StaticInfo.doubleChars338;
			if (StringEx.JavaIndexOf(list, "=" + text + ";") > - 1)
			{
				return getParentForDoubleChars(text, list);
			}
			list = StaticInfo.doubleChars200A;
			if (StringEx.JavaIndexOf(list, "=" + text + ";") > - 1)
			{
				return getParentForDoubleChars(text, list);
			}
			list = StaticInfo.doubleChars20D2;
			if (StringEx.JavaIndexOf(list, "=" + text + ";") > - 1)
			{
				return getParentForDoubleChars(text, list);
			}
			list = StaticInfo.doubleChars20E5;
			if (StringEx.JavaIndexOf(list, "=" + text + ";") > - 1)
			{
				return getParentForDoubleChars(text, list);
			}
			list = StaticInfo.doubleCharsFE00;
			if (StringEx.JavaIndexOf(list, "=" + text + ";") > - 1)
			{
				return getParentForDoubleChars(text, list);
			}
			
			return null;
		}
		
		private static System.String getParentForDoubleChars(System.String text, System.String list)
		{
			int pos = StringEx.JavaIndexOf(list, "=" + text + ";");
			int begin = list.LastIndexOf(";", pos);
			// Returns what lies between the preceding ';' and the '='. For an entry ';X=EABC;' and
			// text 'EABC', the result is 'X'.
			return StringEx.JavaSubstring(list, begin + 1, pos);
		}
		
		private static System.String replaceEntitiesAndHexCode(System.String text)
		{
			int from = - 1;
			// After a successful replacement, from is not moved, so the search restarts on the
			// spliced-in text. After a failed slice or a missing ';', from moves one past that
			// '&', so each failure makes progress.
			while (StringEx.JavaIndexOf(text, "&", from) > - 1)
			{
				from = StringEx.JavaIndexOf(text, "&", from);
				int to = StringEx.JavaIndexOf(text, ";", from);
				if (to > - 1)
				{
					// The slice runs from '&' to the next ';', even across other '&'s. In 'a & b
					// &lt;', the first slice is tried as the name ' b &lt'; if that fails, from
					// steps past it and a later pass reaches '&lt;'.
					System.String previousName = StringEx.JavaSubstring(text, from, to + 1);
					System.String replaceName = changeCharForCode(previousName);
					if (replaceName.Length > 0)
					{
						text = StringEx.JavaSubstring(text, 0, from) + replaceName + StringEx.JavaSubstring(text, to + 1);
					}
					else
					{
						from++;
					}
				}
				else
				{
					from++;
				}
			}
			
			return text;
		}
		
		
		public static bool hasSymbolsStartWith(System.String code)
		{
			// True when any name in the table begins with code, because only the left side of the
			// name is bounded.
			return StringEx.JavaIndexOf(StaticInfo.mathMLEntities, "=" + code) > - 1;
		}
		public static bool hasSymbol(System.String code)
		{
			// True only for an exact name, using the same two patterns as getChar.
			if (StringEx.JavaIndexOf(StaticInfo.mathMLEntities, "=" + code + ";") > - 1)
			{
				return true;
			}
			else
			{
				return StringEx.JavaIndexOf(StaticInfo.mathMLEntities, "=" + code + "=") > - 1;
			}
		}

    private static System.String replaceIEBug(System.String text)
		{
			// Text grows when a rule fires, and the loop bound is re-read on each pass, so the
			// inserted text is walked too. Every replacement begins with '&', so once a rule fires
			// at i, no later rule in the list matches at the same position.
			for (int i = 0; i < text.Length; i++)
			{
				text = replaceIEBugTag(text, i, 247, "ontimes;", "&divide");
				text = replaceIEBugTag(text, i, 62, "cc;", "&gt");
				text = replaceIEBugTag(text, i, 62, "cir;", "&gt");
				text = replaceIEBugTag(text, i, 62, "dot;", "&gt");
				text = replaceIEBugTag(text, i, 62, "lPar;", "&gt");
				text = replaceIEBugTag(text, i, 62, "quest;", "&gt");
				text = replaceIEBugTag(text, i, 62, "rapprox;", "&gt");
				text = replaceIEBugTag(text, i, 62, "rarr;", "&gt");
				text = replaceIEBugTag(text, i, 62, "rdot;", "&gt");
				text = replaceIEBugTag(text, i, 62, "reqless;", "&gt");
				text = replaceIEBugTag(text, i, 62, "reqqless;", "&gt");
				text = replaceIEBugTag(text, i, 62, "rless;", "&gt");
				text = replaceIEBugTag(text, i, 62, "rsim;", "&gt");
				text = replaceIEBugTag(text, i, 60, "cc;", "&lt");
				text = replaceIEBugTag(text, i, 60, "cir;", "&lt");
				text = replaceIEBugTag(text, i, 60, "dot;", "&lt");
				text = replaceIEBugTag(text, i, 60, "hree;", "&lt");
				text = replaceIEBugTag(text, i, 60, "imes;", "&lt");
				text = replaceIEBugTag(text, i, 60, "larr;", "&lt");
				text = replaceIEBugTag(text, i, 60, "quest;", "&lt");
				text = replaceIEBugTag(text, i, 60, "ri;", "&lt");
				text = replaceIEBugTag(text, i, 60, "rie;", "&lt");
				text = replaceIEBugTag(text, i, 60, "rif;", "&lt");
				text = replaceIEBugTag(text, i, 60, "rPar;", "&lt");
				text = replaceIEBugTag(text, i, 172, "indot;", "&not");
				text = replaceIEBugTag(text, i, 172, "inE;", "&not");
				text = replaceIEBugTag(text, i, 172, "inva;", "&not");
				text = replaceIEBugTag(text, i, 172, "invb;", "&not");
				text = replaceIEBugTag(text, i, 172, "invc;", "&not");
				text = replaceIEBugTag(text, i, 172, "niva;", "&not");
				text = replaceIEBugTag(text, i, 172, "nivb;", "&not");
				text = replaceIEBugTag(text, i, 172, "nivc;", "&not");
				text = replaceIEBugTag(text, i, 172, "ni;", "&not");
				text = replaceIEBugTag(text, i, 182, "llel;", "&para");
				text = replaceIEBugTag(text, i, 215, "b;", "&times");
				text = replaceIEBugTag(text, i, 215, "bar;", "&times");
				text = replaceIEBugTag(text, i, 215, "d;", "&times");
				text = replaceIEBugTag(text, i, 162, "erdot;", "&cent");
				text = replaceIEBugTag(text, i, 169, "sr;", "&copy");
			}
			
			return text;
		}
		
		private static System.String replaceIEBugTag(System.String txt_str, int index, int code, System.String postfix, System.String replace)
		{
			int ch = txt_str[index];
			if (ch != code)
				return txt_str;
			// The text is left unchanged unless the character at index has the given code and is
			// followed by postfix. This length check keeps the compared slice inside the text.
			if (txt_str.Length < index + 1 + postfix.Length)
				return txt_str;
			if (StringEx.JavaSubstring(txt_str, index + 1, index + 1 + postfix.Length).Equals(postfix))
			{
				// Only the single character is replaced, and postfix is kept. So code 215 followed
				// by 'b;' becomes '&timesb;', which the next decoding pass resolves.
				return StringEx.JavaSubstring(txt_str, 0, index) + replace + postfix + StringEx.JavaSubstring(txt_str, (index + 1 + postfix.Length), txt_str.Length);
			}
			
			return txt_str;
		}
		
		
		private static System.String replaceDubleChar(System.String text)
		{
			// Text with fewer than two characters cannot hold a pair, so it is returned unchanged.
			if (text == null || text.Length < 2)
				return text;
			
			// Each combining code is handled with its own table, in a fixed order.
			text = changeDoubleCharsFor(text, "6A", StaticInfo.doubleChars6A);
			text = changeDoubleCharsFor(text, "331", StaticInfo.doubleChars331);
			text = changeDoubleCharsFor(text, "333", StaticInfo.doubleChars333);
			text = changeDoubleCharsFor(text, "338", StaticInfo.doubleChars338);
			text = changeDoubleCharsFor(text, "200A", StaticInfo.doubleChars200A);
			text = changeDoubleCharsFor(text, "20D2", StaticInfo.doubleChars20D2);
			text = changeDoubleCharsFor(text, "20E5", StaticInfo.doubleChars20E5);
			text = changeDoubleCharsFor(text, "FE00", StaticInfo.doubleCharsFE00);
			return text;
		}
		
		private static System.String changeDoubleCharsFor(System.String text, System.String u, System.String list)
		{
			System.String one = Dictionary.getCharFromHexCode(u);
			int from = - 1;
			while ((from = StringEx.JavaIndexOf(text, one, from)) > - 1)
			{
				// A combining character at position 0 has nothing before it and is left as it is.
				if (from > 0)
				{
					// The preceding character's hex code is the key into list. With ';X=Y;' in
					// list, X followed by the combining character is replaced by the single
					// character Y.
					System.String u1 = Dictionary.getHexCodeFromText(text, from - 1);
					if (existDoubleCode(list, u1))
					{
						System.String u2 = getDoubleCode(list, u1);
						System.String res = Dictionary.getCharFromHexCode(u2);
						text = StringEx.JavaSubstring(text, 0, from - 1) + res + StringEx.JavaSubstring(text, from + 1, text.Length);
						// Together with the from++ below, this leaves from just after the merged
						// character, where the next search starts.
						from--;
					}
				}
				from++;
			}
			
			return text;
		}
		
		private static bool existDoubleCode(System.String list, System.String u1)
		{
			return StringEx.JavaIndexOf(list, ";" + u1 + "=") > - 1;
		}
		
		private static System.String getDoubleCode(System.String list, System.String u1)
		{
			System.String prefix = ";" + u1 + "=";
			int pos = StringEx.JavaIndexOf(list, prefix);
			// Reads the value after ';u1=' up to the next ';'. It relies on existDoubleCode having
			// already confirmed that the key is present.
			return StringEx.JavaSubstring(list, pos + prefix.Length, StringEx.JavaIndexOf(list, ";", pos + prefix.Length));
		}
	}
}
