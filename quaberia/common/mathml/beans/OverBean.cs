/*
 * Models an over-script whose first child is the base and whose second is the script placed above
 * it. copyParentStyle must run before isAccent, getBase or getExp are used, because that is where
 * the two children are picked up.
 */
using System;
using quaberia.common.mathml;
using quaberia.implspec;
using java.util;

namespace quaberia.common.mathml.beans {
    public class OverBean : MathMLBean {

        private String accent = null;

        private MathMLBean _base;
        private MathMLBean exp;
        private String align;
        private String overSpace;

        public OverBean(BaseBean parentBox) : base(parentBox) {
        }

        public override void copyParentStyle(MathMLStyle _styleParent) {
            // Requires at least two children that are both MathMLBeans, otherwise the get or the
            // cast throws.
            _base = (MathMLBean) ((BaseBean) getChildren().get(0));
            exp = (MathMLBean) ((BaseBean) getChildren().get(1));
            // An accent script keeps its size, while any other script moves one script level
            // deeper. Both are taken out of display style before the inherited style copy runs.
            if (!isAccent()) {
                exp.modifyScriptlevel(1);
            }
            exp.modifyDisplay(false);
            base.copyParentStyle(_styleParent);
        }

        public virtual MathMLBean getBase() {
            return _base;
        }

        public virtual MathMLBean getExp() {
            return exp;
        }

        public override bool isAccent() {
            // An explicit accent string overrides the script's own accent flag. With no string
            // set, exp must already be assigned.
            if (accent != null) {
                return QuabeRiaTransform.getBooleanValue(accent, false);
            }
            return exp.isAccent();
        }

        public virtual void setAccent(String _accent) {
            accent = _accent;
        }

        public virtual String getAlign() {
            return align;
        }

        public virtual void setAlign(String _align) {
            align = _align;
        }

        public virtual String getOverSpace() {
            return overSpace;
        }

        public virtual void setOverSpace(String _overSpace) {
            overSpace = _overSpace;
        }
    }
}
