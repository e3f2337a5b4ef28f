/*
 * Lays out a base with scripts below and above it. When styles are copied, the first three
 * children are bound as base, under script and over script. A script that is not an accent gets
 * its script level raised by one, and both scripts lose display mode before the parent style is
 * applied. Each accent flag comes from its attribute string when one is set, or otherwise from the
 * script bean itself.
 */
using System;
using quaberia.conversion.tolatex;
using quaberia.conversion.omml;
using quaberia.conversion.managers;
using quaberia.implspec;

namespace quaberia.common.mathml.beans
{
    public class UnderOverBean : MathMLBean
    {
        /// <summary>
        /// These three are null until copyParentStyle binds them, so the getters return null before
        /// that call.
        /// </summary>
        private MathMLBean _base;

        private MathMLBean sub;

        private MathMLBean exp;

        /// <summary>
        /// Null means the attribute was not given, and the flag falls back to the over script's own
        /// accent flag.
        /// </summary>
        private String accent = null;

        private String accentunder = null;

        private String align;

        private String overSpace;

        private String underSpace;

        public UnderOverBean(BaseBean parentBox)
            : base(parentBox)
        {
        }

        public override void copyParentStyle(MathMLStyle _styleParent) 
        {
            // Needs at least three children: index 1 is taken as the under script and index 2 as
            // the over script.
            this._base = (MathMLBean)getChildren()[0];
            this.sub = (MathMLBean)getChildren()[1];
            this.exp = (MathMLBean)getChildren()[2];
            // The scripts must be bound before these checks. Without an attribute, the accent
            // checks ask sub or exp, which would be null before this point.
            if (!isAccentunder())
            {
                this.sub.modifyScriptlevel(1);
            }
            this.sub.modifyDisplay(false);
            if (!isAccent())
            {
                this.exp.modifyScriptlevel(1);
            }
            this.exp.modifyDisplay(false);
            base.copyParentStyle(_styleParent);
        }

        public virtual MathMLBean getBase()
        {
            return _base;
        }

        public virtual MathMLBean getSub()
        {
            return sub;
        }

        public virtual MathMLBean getExp()
        {
            return exp;
        }

        /// <summary>
        /// An explicit attribute is read with getBooleanValue, defaulting to false. For example,
        /// accent "true" leaves the over script at its current script level.
        /// </summary>
        public override bool isAccent()
        {
            if (accent != null)
            {
                return QuabeRiaTransform.getBooleanValue(accent,false);
            }
            return exp.isAccent();
        }

        public virtual void setAccent(String _accent)
        {
            this.accent = _accent;
        }

        /// <summary>
        /// Same rule as isAccent, but for the under script and the accentunder attribute.
        /// </summary>
        public virtual bool isAccentunder()
        {
            if (accentunder != null)
            {
                return QuabeRiaTransform.getBooleanValue(accentunder,false);
            }
            return sub.isAccent();
        }

        public virtual void setAccentunder(String _accentunder)
        {
            this.accentunder = _accentunder;
        }

        public virtual String getAlign()
        {
            return align;
        }

        public virtual void setAlign(String _align)
        {
            this.align = _align;
        }

        public virtual String getOverSpace()
        {
            return overSpace;
        }

        public virtual void setOverSpace(String _overSpace)
        {
            this.overSpace = _overSpace;
        }

        public virtual String getUnderSpace()
        {
            return underSpace;
        }

        public virtual void setUnderSpace(String _underSpace)
        {
            this.underSpace = _underSpace;
        }
    }
}
