/*
 * Holds the parts of an n-ary operator: where its limits go, the operator character, optional sub
 * and sup beans with separate hide flags, and the operand bean. It adds only getters and setters,
 * and copyParentStyle just defers to MathMLBean.
 */
using System;
using quaberia.common.mathml;

namespace quaberia.common.mathml.beans {
    public class NaryBean :MathMLBean{

        /// <summary>
        /// Limits default to "subSup" placement until setLimLoc changes them.
        /// </summary>
        private String limLoc = "subSup";
        private String chr = "";
        private BaseBean sub = null;
        /// <summary>
        /// Hide flags are kept apart from the beans, so a limit can be present yet hidden.
        /// </summary>
        private bool subHide = false;
        /// <summary>
        /// Has no initializer, so it is null until setSup is called, just like sub and e.
        /// </summary>
        private BaseBean sup;
        private bool supHide = false;
        private BaseBean e = null;

        public NaryBean(BaseBean parentBox) : base(parentBox) {
        }

        public override void copyParentStyle(MathMLStyle _styleParent) {
            base.copyParentStyle(_styleParent);
        }

        public virtual String getLimLoc() {
            return limLoc;
        }

        public virtual void setLimLoc(String _limLoc) {
            limLoc = _limLoc;
        }

        public virtual String getChr() {
            return chr;
        }

        public virtual void setChr(String _chr) {
            chr = _chr;
        }

        public virtual BaseBean getSub() {
            return sub;
        }

        public virtual void setSub(BaseBean _sub) {
            sub = _sub;
        }
        public virtual bool isSubHide() {
            return subHide;
        }

        public virtual void setSubHide(bool _subHide) {
            subHide = _subHide;
        }

        public virtual BaseBean getSup() {
            return sup;
        }

        public virtual void setSup(BaseBean _sup) {
            sup = _sup;
        }

        public virtual bool isSupHide() {
            return supHide;
        }

        public virtual void setSupHide(bool _supHide) {
            supHide = _supHide;
        }

        public virtual BaseBean getE() {
            return e;
        }

        public virtual void setE(BaseBean _e) {
            e = _e;
        }
    }
}
