/*
 * Carries the presentation state of one MathML element: the mathvariant string, font size, display
 * style, script level, colours, text direction and four flags that ask for guide lines to be
 * drawn. Bold and italic are not stored on their own; they are read from and written into the
 * mathvariant string through the static getBold, getItalic, isBold and isItalic helpers, so that
 * string holds both. getDefault gives a fallback chain of variants that font lookup walks down to
 * "normal". getCopy returns a separate instance that can be changed without affecting the source.
 */
using System;


using quaberia.common;
using quaberia.common.mathml.beans;
using quaberia.conversion;
using quaberia.implspec;
using quaberia.renderer.fontutil;
using quaberia.renderer.shapes;



namespace quaberia.common {
	public class MathMLStyle {
		/// <summary>
		/// Null until set; isBold and isItalic treat null as neither, and getBold and getItalic
		/// treat it like "normal".
		/// </summary>
		String mathvariant = null;
		
		double mathsize = 0.0; //0: not defined
        bool displaystyle = true; //true: displaystyle by default
		int scriptlevel = 0; 
		
        /// <summary>
        /// Null until setDefaultValues sets it to "black" or a setter assigns it.
        /// </summary>
        String color = null;
        /// <summary>
        /// Null until set; setDefaultValues leaves it alone.
        /// </summary>
        String bgcolor = null;

		/// <summary>
		/// The four draw flags start off and are only stored and copied here.
		/// </summary>
		bool drawBaseline = false;
		bool drawAxisline = false;
		bool drawSuperscriptline = false;
		bool drawMaxwidthline = false;

        String dir = null; //ltr || rtl

        /// <summary>
        /// Builds a new MathMLStyle and passes each of the eleven fields through its setter. All
        /// fields are strings or values, so the copy shares no mutable state with this one. The
        /// result is always a plain MathMLStyle, even when called on a subclass.
        /// </summary>
        public MathMLStyle getCopy()
        {
            MathMLStyle s = new MathMLStyle();
            s.setMathvariant(this.mathvariant);
            s.setMathsize(this.mathsize);
            s.setColor(this.color);
            s.setBgcolor(this.bgcolor);
            s.setDir(this.dir);
            s.setDisplaystyle(this.displaystyle);
            s.setScriptlevel(this.scriptlevel);
            s.setDrawAxisline(this.drawAxisline);
            s.setDrawBaseline(this.drawBaseline);
            s.setDrawMaxwidthline(this.drawMaxwidthline);
            s.setDrawSuperscriptline(this.drawSuperscriptline);
            return s;
        }
		
		public virtual String getMathvariant() {
			return this.mathvariant;
		}
		/// <summary>
		/// Each getMathML_* or setMathML_* member reads or writes the same field as its plain
		/// counterpart, with no conversion.
		/// </summary>
		public virtual String getMathML_mathvariant() {
			return this.mathvariant;
		}
        public virtual void setMathvariant(String _mathvariant)
        {
            this.mathvariant = _mathvariant;
        }
        public virtual void setMathML_mathvariant(String _mathvariant)
        {
            this.mathvariant = _mathvariant;
        }

        /// <summary>
        /// Takes mathvariant and mathsize from the settings and fixes color to "black"; bgcolor,
        /// dir, displaystyle, scriptlevel and the draw flags keep their current values.
        /// </summary>
        public virtual void setDefaultValues(MathMLSettings settings)
        {
            this.mathvariant = settings.getMathvariant();
            this.mathsize = settings.getMathsize();
            this.color = "black";
        }

        /// <summary>
        /// Rewrites the variant string instead of setting a flag; for example, setBold(true) on
        /// "italic" gives "bold-italic".
        /// </summary>
        public virtual void setBold(bool value)
        {
            this.mathvariant = MathMLStyle.getBold(this.mathvariant, value);
        }

        /// <summary>
        /// Works like setBold but through getItalic; for example, setItalic(false) on "bold-italic"
        /// leaves "bold".
        /// </summary>
        public virtual void setItalic(bool value)
        {
            this.mathvariant = MathMLStyle.getItalic(this.mathvariant, value);
        }

        public virtual double getMathsize() {
			return this.mathsize;
		}
		public virtual double getMathML_mathsize() {
			return this.mathsize;
		}

        public virtual void setMathsize(double _mathsize)
        {
            this.mathsize = _mathsize;
        }
        public virtual void setMathML_mathsize(double _mathsize)
        {
            this.mathsize = _mathsize;
        }
		public virtual String getColor() {
			return this.color;
		}
		public virtual String getMathML_color() {
			return this.color;
		}

        public virtual void setColor(String _color)
        {
            this.color = _color;
        }
        public virtual void setMathML_color(String _color)
        {
            this.color = _color;
        }
		public virtual String getBgcolor() {
			return this.bgcolor;
		}
		public virtual String getMathML_bgcolor() {
			return this.bgcolor;
		}

        public virtual void setBgcolor(String _bgcolor)
        {
            this.bgcolor = _bgcolor;
        }
        public virtual void setMathML_bgcolor(String _bgcolor)
        {
            this.bgcolor = _bgcolor;
        }

        public virtual bool isDrawBaseline()
        {
            return this.drawBaseline;
        }
        public virtual void setDrawBaseline(bool _drawBaseline)
        {
            this.drawBaseline = _drawBaseline;
        }

        public virtual bool isDrawAxisline()
        {
            return this.drawAxisline;
        }
        public virtual void setDrawAxisline(bool _drawAxisline)
        {
            this.drawAxisline = _drawAxisline;
        }

        public virtual bool isDrawMaxwidthline()
        {
            return this.drawMaxwidthline;
        }

        public virtual void setDrawMaxwidthline(bool _drawMaxwidthline)
        {
            this.drawMaxwidthline = _drawMaxwidthline;
        }

        public virtual bool isDrawSuperscriptline()
        {
            return this.drawSuperscriptline;
        }

        public virtual void setDrawSuperscriptline(bool _drawSuperscriptline)
        {
            this.drawSuperscriptline = _drawSuperscriptline;
        }

        public virtual String getDir()
        {
            return this.dir;
        }

        public virtual void setDir(String _dir)
        {
            this.dir = _dir;
        }

        public virtual bool isDisplaystyle()
        {
            return this.displaystyle;
        }
        public virtual void setDisplaystyle(bool _displaystyle)
        {
            this.displaystyle = _displaystyle;
        }

        public virtual int getScriptlevel()
        {
            return this.scriptlevel;
        }
        public virtual void setScriptlevel(int _scriptlevel)
        {
            this.scriptlevel = _scriptlevel;
        }

        /// <summary>
        /// Recomputed from mathvariant on each call, so it reflects the latest setMathvariant,
        /// setBold or setItalic.
        /// </summary>
        public virtual bool isItalic()
        {
            return MathMLStyle.isItalic(this.mathvariant);
        }

        public virtual bool isBold()
        {
            return MathMLStyle.isBold(this.mathvariant);
        }

        /// <summary>
        /// Case-insensitive substring test, so "Bold", "bold-fraktur" and "sans-serif-bold-italic"
        /// all count as bold; null does not.
        /// </summary>
        public static bool isBold(String _mathvariant)
        {
            if ((_mathvariant == null))
            {
                return false;
            }
            if ((StringEx.JavaIndexOf(_mathvariant.ToLower(), "bold") > -1))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same substring rule as isBold: "sans-serif-italic" and
        /// "double-struck-bold-italic" count, "script" does not.
        /// </summary>
        public static bool isItalic(String _mathvariant)
        {
            if ((_mathvariant == null))
            {
                return false;
            }
            if ((StringEx.JavaIndexOf(_mathvariant.ToLower(), "italic") > -1))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Turning italic on: null or "normal" become "italic", and listed variants (those already
        /// italic, plus fraktur, script, monospace and their bold forms) come back unchanged. The
        /// two bold-prefixed forms move bold to the middle, so "bold-sans-serif" gives
        /// "sans-serif-bold-italic", and anything else gets "-italic" appended, so "sans-serif"
        /// gives "sans-serif-italic".
        /// </summary>
        public static String getItalic(String mathvariant, bool v)
        {
            if (v)
            {
                if(mathvariant == null || mathvariant.Equals("normal")){
                    return "italic";
                }else if((mathvariant.Equals("italic") || mathvariant.Equals("bold-italic") || 
                        mathvariant.Equals("double-struck-italic") || mathvariant.Equals("double-struck-bold-italic") ||
                        mathvariant.Equals("fraktur") || mathvariant.Equals("bold-fraktur") || 
                        mathvariant.Equals("script") || mathvariant.Equals("bold-script") ||
                        mathvariant.Equals("sans-serif-italic") || mathvariant.Equals("sans-serif-bold-italic") ||
                        mathvariant.Equals("monospace"))){
                    return mathvariant;
                }else if(mathvariant.Equals("bold-double-struck")){
                    return "double-struck-bold-italic";
                }else if(mathvariant.Equals("bold-sans-serif")){
                    return "sans-serif-bold-italic";
                }
                return mathvariant + "-italic";
            }else{
                // Turning italic off: null and "italic" become "normal", "bold-italic" becomes
                // "bold", and listed non-italic variants come back unchanged. The two bold-italic
                // compounds return to their bold-prefixed names; otherwise the text before the
                // first "-italic" is kept, so "double-struck-italic" gives "double-struck".
                if(mathvariant == null || mathvariant.Equals("italic")){
                    return "normal";
                }else if(mathvariant.Equals("bold-italic")){
                    return "bold";
                }else if((mathvariant.Equals("normal") || mathvariant.Equals("bold") ||
                        mathvariant.Equals("double-struck") || mathvariant.Equals("bold-double-struck") ||
                        mathvariant.Equals("fraktur") || mathvariant.Equals("bold-fraktur") ||
                        mathvariant.Equals("script") || mathvariant.Equals("bold-script") ||
                        mathvariant.Equals("sans-serif") || mathvariant.Equals("bold-sans-serif") ||
                        mathvariant.Equals("monospace"))){
                    return mathvariant;
                } else if (mathvariant.Equals("double-struck-bold-italic"))
                {
                    return "bold-double-struck";
                } else if (mathvariant.Equals("sans-serif-bold-italic"))
                {
                    return "bold-sans-serif";
                }else if (StringEx.JavaIndexOf(mathvariant, "-italic") > -1){
                    return StringEx.JavaSubstring(mathvariant, 0, StringEx.JavaIndexOf(mathvariant, "-italic"));
                }else{
                    return mathvariant;
                }
            }
        }

        /// <summary>
        /// Turning bold on: null or "normal" become "bold", and listed variants that already carry
        /// bold, plus "monospace", come back unchanged. The two italic compounds get bold inserted
        /// ("double-struck-italic" gives "double-struck-bold-italic"), and anything else gets a
        /// "bold-" prefix, so "fraktur" gives "bold-fraktur".
        /// </summary>
        public static String getBold(String mathvariant, bool v)
        {
            if (v)
            {
                if (mathvariant == null || mathvariant.Equals("normal"))
                {
                    return "bold";
                }else if((mathvariant.Equals("bold") || mathvariant.Equals("bold-italic") ||
                        mathvariant.Equals("bold-double-struck") || mathvariant.Equals("double-struck-bold-italic") ||
                        mathvariant.Equals("bold-fraktur") || mathvariant.Equals("bold-script") ||
                        mathvariant.Equals("bold-sans-serif") ||
                        mathvariant.Equals("sans-serif-bold-italic") || mathvariant.Equals("monospace"))){
                    return mathvariant;
                } else if(mathvariant.Equals("double-struck-italic")){
                    return "double-struck-bold-italic";
                } else if (mathvariant.Equals("sans-serif-italic"))
                {
                    return "sans-serif-bold-italic";
                }
                return "bold-" + mathvariant;
            }else{
                // Turning bold off: null and "bold" become "normal", "bold-italic" becomes
                // "italic", and listed non-bold variants come back unchanged. The compounds lose
                // their middle "bold-", and a leading "bold-" is cut off by taking the text from
                // index 5, so "bold-script" gives "script".
                if (mathvariant == null || mathvariant.Equals("bold"))
                {
                    return "normal";
                }else if(mathvariant.Equals("bold-italic")){
                    return "italic";
                }else if((mathvariant.Equals("normal") || mathvariant.Equals("italic") ||
                        mathvariant.Equals("double-struck") || mathvariant.Equals("double-struck-italic") ||
                        mathvariant.Equals("fraktur") || mathvariant.Equals("script") ||
                        mathvariant.Equals("sans-serif") || mathvariant.Equals("sans-serif-italic") ||
                        mathvariant.Equals("monospace"))){
                    return mathvariant;
                } else if (mathvariant.Equals("double-struck-bold-italic"))
                {
                    return "double-struck-italic";
                } else if (mathvariant.Equals("sans-serif-bold-italic"))
                {
                    return "sans-serif-italic";
                }else if(StringEx.JavaIndexOf(mathvariant, "bold-") == 0){
                    return StringEx.JavaSubstring(mathvariant, 5, mathvariant.Length);
                }else{
                    return mathvariant;
                }
            }
        }

        /// <summary>
        /// Moves a variant one step toward "normal", so repeated calls end there:
        /// "sans-serif-bold-italic" gives "bold-italic", then "bold", then "normal". The order of
        /// the tests matters, because "bold-italic" also contains both "bold-" and "-italic".
        /// _variant must not be null.
        /// </summary>
        public static String getDefault(String _variant)
        {
            if (_variant.Equals("bold-italic"))
            {
                return "bold";
            }
            else if (StringEx.JavaIndexOf(_variant, "-bold-italic") > -1)
            {
                return "bold-italic";
            }
            else if (StringEx.JavaIndexOf(_variant, "bold-") > -1)
            {
                return "bold";
            }
            else if (StringEx.JavaIndexOf(_variant, "-italic") > -1)
            {
                return "italic";
            }
            return "normal";
        }
    }
}
