/*
 * Holds the math-mode flag and colour name that are carried through LaTeX conversion, starting in
 * text mode with "BLACK". clone gives an independent copy, so a row can change math mode for its
 * children without altering the caller's style.
 */
using System;

namespace quaberia.conversion.tolatex
{
    public class LatexDefaultStyle
    {
        private Boolean mathMode = false;
        private String color = "BLACK";

        public virtual Boolean isMathMode()
        {
            return mathMode;
        }

        public virtual void setMathMode(Boolean _mathMode)
        {
            this.mathMode = _mathMode;
        }

        public virtual String getColor()
        {
            return color;
        }

        public virtual void setColor(String _color)
        {
            this.color = _color;
        }

        public LatexDefaultStyle clone()
        {
            LatexDefaultStyle s = new LatexDefaultStyle();
            s.setColor(this.color);
            s.setMathMode(mathMode);
            return s;
        }
    }
}
