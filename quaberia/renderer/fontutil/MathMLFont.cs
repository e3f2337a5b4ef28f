/*
 * Mutable holder of font properties, exposed as plain get/set pairs with no validation. The
 * embedded flag starts false and every string starts null. equals decides identity by the font
 * file alone, so two instances with different families or names still compare equal when their
 * files match.
 */
using System;
using quaberia.implspec;
namespace quaberia.renderer.fontutil{
	public class MathMLFont
	{
		private bool embeded = false;
		
		private System.String fontFile;
		
		private System.String family;
		private System.String mathvariant;
		
		private System.String fontName;
		private System.String unicode;
		private System.String superscriptChar;
		
		public virtual System.String getFamily()
		{
			return family;
		}
		
		public virtual void  setFamily(System.String _family)
		{
			family = _family;
		}
		
		public virtual System.String getMathvariant()
		{
			return mathvariant;
		}
		
		public virtual void  setMathvariant(System.String _mathvariant)
		{
			mathvariant = _mathvariant;
		}
		
		public virtual System.String getFontName()
		{
			return fontName;
		}
		
		public virtual void  setFontName(System.String _fontName)
		{
			fontName = _fontName;
		}
		
		
		
		public virtual System.String getFontFile()
		{
			return fontFile;
		}
		
		public virtual void setFontFile(System.String _fontFile)
		{
			fontFile = _fontFile;
		}
		
		public virtual System.String getUnicode()
		{
			return unicode;
		}
		
		public virtual void  setUnicode(System.String _unicode)
		{
			unicode = _unicode;
		}
		
		public virtual bool isEmbeded()
		{
			return embeded;
		}
		
		public virtual void setEmbeded(bool _embeded)
		{
			embeded = _embeded;
		}
		
		public virtual System.String getSuperscriptChar()
		{
			return superscriptChar;
		}
		
		public virtual void setSuperscriptChar(System.String _superscriptChar)
		{
			superscriptChar = _superscriptChar;
		}
		
		/// <summary>
		/// This is a separate method, not an override of Object.Equals, and GetHashCode is not
		/// overridden here, so Equals calls and hash-based collections compare by reference. This
		/// instance's fontFile must be set, or the inner Equals call throws NullReferenceException.
		/// A null or non-MathMLFont argument gives false.
		/// </summary>
		public virtual bool equals(System.Object o)
		{
			if (o is MathMLFont)
			{
				MathMLFont other = (MathMLFont) o;
				if (fontFile.Equals(other.getFontFile()))
				{
					return true;
				}
			}
			return false;
		}

    }
}
