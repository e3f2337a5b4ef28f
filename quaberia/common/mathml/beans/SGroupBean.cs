/*
 * Groups stacked rows and keeps character alignment and spacing attributes, plus a shift, a
 * position and a long-division flag. Children are normalized so that only rows, nested groups and
 * lines hang directly under a group.
 */
using System;
using quaberia.common.mathml;

namespace quaberia.common.mathml.beans {
    public class SGroupBean : MathMLBean {

        private String charalign;
        private String charspacing;
        private String rowspacing;
        /// <summary>
        /// Shift and position start at zero and change here only through their setters.
        /// </summary>
        private int shift = 0;
        private int position = 0;
        /// <summary>
        /// Starts false and is only stored and returned in this class.
        /// </summary>
        private bool firstLineLongDiv = false;

        public SGroupBean(BaseBean parentBox) : base(parentBox) {
        }

        public override void addChild(BaseBean newBox) {
            // Rows, groups and lines are added unchanged. Anything else is wrapped in a fresh
            // SRowBean, which gets this group's current default style before it receives the
            // child, so each loose child becomes a row of its own.
            bool isIt = (newBox is SRowBean) || (newBox is SGroupBean) || (newBox is SLineBean);
            if (isIt) {
                base.addChild(newBox);
            }
            else {
                SRowBean box = new SRowBean(this);
                box.setCurrentDefStyle(getCurrentDefStyle());
                box.addChild(newBox);
                base.addChild(box);
            }
        }

        public override void copyParentStyle(MathMLStyle _styleParent) {
            base.copyParentStyle(_styleParent);
        }


        public virtual String getCharalign() {
            return charalign;
        }

        public virtual void setCharalign(String _charalign) {
            charalign = _charalign;
        }

        public virtual String getCharspacing() {
            return charspacing;
        }

        public virtual void setCharspacing(String _charspacing) {
            charspacing = _charspacing;
        }

        public virtual String getRowspacing() {
            return rowspacing;
        }

        public virtual void setRowspacing(String _rowspacing) {
            rowspacing = _rowspacing;
        }

        public virtual int getShift() {
            return shift;
        }

        public virtual void setShift(int _shift) {
            shift = _shift;
        }

        public virtual int getPosition() {
            return position;
        }

        public virtual void setPosition(int _position) {
            position = _position;
        }

        public virtual bool isFirstLineLongDiv() {
            return firstLineLongDiv;
        }

        public virtual void setFirstLineLongDiv(bool _firstLineLongDiv) {
            firstLineLongDiv = _firstLineLongDiv;
        }

    }
}
