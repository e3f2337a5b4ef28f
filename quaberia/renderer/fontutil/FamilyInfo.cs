/*
 * Holds a font family's name, location and loading flags together with its list of MathMLFont
 * entries, and answers whether the family can draw a character in a given mathvariant. Lookups
 * scan the font list in order, and a character match is decided by existCharInList, which parses
 * each font's Unicode coverage string.
 */
using System;

namespace quaberia.renderer.fontutil
{
	using quaberia.common.dict;

	public class FamilyInfo
	{
		private string familyName;
		private string folderOrUrl;
		private bool useClientFont = false;
		private bool preload = false;
		private bool loadedDescription = false;
		/// <summary>
		/// Must be set through setFonts before hasFontForMathvariant or getMathMLFont is called,
		/// since both iterate it directly.
		/// </summary>
		private java.util.List fonts;

		public virtual string getFamilyName()
		{
			return familyName;
		}

		public virtual void setFamilyName(string _familyName)
		{
			this.familyName = _familyName;
		}

		public virtual string getFolderOrUrl()
		{
			return folderOrUrl;
		}

		public virtual void setFolderOrUrl(string _folderOrUrl)
		{
			this.folderOrUrl = _folderOrUrl;
		}

		/// <summary>
		/// True if fonts of the client side are used.
		/// </summary>
		public virtual bool isUseClientFont()
		{
			return useClientFont;
		}

		/// <summary>
		/// Set true if fonts of the client side are used.
		/// </summary>
		public virtual void setUseClientFont(bool _useClientFont)
		{
			this.useClientFont = _useClientFont;
		}

		public virtual bool isPreload()
		{
			return preload;
		}

		public virtual void setPreload(bool _preload)
		{
			this.preload = _preload;
		}

		public virtual bool isLoadedDescription()
		{
			return loadedDescription;
		}

		public virtual void setLoadedDescription(bool _loadedDescription)
		{
			this.loadedDescription = _loadedDescription;
		}

		public virtual void setFonts(java.util.List _fonts)
		{
			this.fonts = _fonts;
		}

		public virtual bool hasFontForMathvariant(string mathvariant)
		{
			for (int i = 0; i < fonts.size(); i++)
			{
				MathMLFont font = (MathMLFont)fonts.get(i);
				if (font.getMathvariant().Equals(mathvariant))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the first font in list order whose mathvariant matches and whose coverage
		/// includes c, or null when none does.
		/// </summary>
		public virtual MathMLFont getMathMLFont(string mathvariant, string c)
		{
			for (int i = 0; i < fonts.size(); i++)
			{
				MathMLFont font = (MathMLFont)fonts.get(i);
				if (font.getMathvariant().Equals(mathvariant))
				{
					if (existCharInList(font.getUnicode(), c)) return font;
				}
			}
			return null;
		}

		/// <param name="unicodeList">e.g. 0:x,y;0393:Delta,CapitalDifferentialD...</param>
		public static bool existCharInList(string unicodeList, string c)
		{
			if (unicodeList == null) return false;
			String hex = Dictionary.getHexCodeFromChar(c);
			// The hex code splits into a block (all but its last two digits) and a two-digit code
			// within that block; codes of up to two digits use block "0", and "1D4" gives block
			// ";1:" and code "D4".
			String block = "", code = "";
			if (hex.Length <= 2)
			{
				block = ";0:";
				code = hex;
			}
			else
			{
				block = ";" + System.StringEx.JavaSubstring(hex, 0, hex.Length - 2) + ":";
				code = System.StringEx.JavaSubstring(hex, hex.Length - 2, hex.Length);
			}
			// The marker carries both the semicolon and the colon, so ";1:" does not match inside
			// ";21:".
			if (System.StringEx.JavaIndexOf(unicodeList, block) == -1) return false;
			int codeInt = Dictionary.getIntFromHexCode(code);
			int startIndex = System.StringEx.JavaIndexOf(unicodeList, block);
			startIndex = startIndex + block.Length;
			// Takes the comma-separated entries between the block marker and the next semicolon.
			String list = System.StringEx.JavaSubstring(unicodeList, startIndex, System.StringEx.JavaIndexOf(unicodeList, ";", startIndex));
			String[] Char = list.Split(',');
			for (int i = 0; i < Char.Length; i++)
			{
				String s = Char[i];
				// An entry is either a single code compared as text or a "from-to" range compared
				// numerically; "A0-FF" accepts "D4" since 212 lies between 160 and 255.
				if (s.Equals(code)) return true;
				if (System.StringEx.JavaIndexOf(s, "-") > -1)
				{
					int from = Dictionary.getIntFromHexCode(System.StringEx.JavaSubstring(s, 0, System.StringEx.JavaIndexOf(s, "-")));
					int to = Dictionary.getIntFromHexCode(System.StringEx.JavaSubstring(s, System.StringEx.JavaIndexOf(s, "-") + 1, s.Length));
					if (codeInt >= from && codeInt <= to) return true;
				}
			}
			return false;
		}

	}
}
