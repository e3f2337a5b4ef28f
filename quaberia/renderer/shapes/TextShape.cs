/*
 * Holds what is needed to draw one run of text: the text, font, size, ascent, color, x and y
 * shifts, a superscript-line value and a vertical-flip flag, each with a plain getter and setter.
 * The integers start at 0 and the flag at false. Text, font and color stay null until set, and no
 * setter checks its value.
 */
using System;
using quaberia.renderer.fontutil;
using quaberia.common.util;

namespace quaberia.renderer.shapes
{
	public class TextShape : QuabeRiaShape
    {
	    private String text;

        private MathMLFont font;

        /// <summary>
        /// Size and ascent are separate integers. Setting the font does not update either one, so
        /// callers must keep them consistent.
        /// </summary>
        private int fontSize = 0;

        private int fontAscent = 0;

        private bool flipVertical = false;

        private int shiftY = 0;

        private int shiftX = 0;

        /// <summary>
        /// Unlike the other fields, this one is not marked private, so it takes C#'s default
        /// private access for class members.
        /// </summary>
        ColorInfo color;

        private int superscriptline=0;

        public virtual String getText()
        {
            return text;
        }

        public virtual void setText(String _text)
        {
            this.text = _text;
        }

        public virtual MathMLFont getFont()
        {
            return font;
        }

        public virtual void setFont(MathMLFont _font)
        {
            this.font = _font;
        }

        public virtual int getFontSize()
        {
            return fontSize;
        }

        public virtual void setFontSize(int _fontSize)
        {
            this.fontSize = _fontSize;
        }

        public virtual int getFontAscent()
        {
            return fontAscent;
        }

        public virtual void setFontAscent(int _fontAscent)
        {
            this.fontAscent = _fontAscent;
        }

        public virtual int getShiftY()
        {
            return shiftY;
        }

        public virtual void setShiftY(int _shiftY)
        {
            this.shiftY = _shiftY;
        }

        public virtual int getShiftX()
        {
            return shiftX;
        }

        public virtual void setShiftX(int _shiftX)
        {
            this.shiftX = _shiftX;
        }

        public virtual ColorInfo getColor()
        {
	        return color;
        }

        public virtual void setColor(ColorInfo _color)
        {
            this.color = _color;
        }
        
        public virtual int getSuperscriptline()
        {
		    return superscriptline;
        }

        public virtual void setSuperscriptline(int _superscriptline)
        {
            this.superscriptline = _superscriptline;
        }

        public virtual bool isFlipVertical()
        {
            return flipVertical;
        }

        public virtual void setFlipVertical(bool _flipVertical)
        {
            this.flipVertical = _flipVertical;
        }
	}
}
