/*
 * Line shape that adds an end point, a border color, a thickness starting at 0 and a type string
 * starting as "solid" to QuabeRiaShape. Its move overrides shift the end point by the same amount
 * as the inherited move, so Contenu.moveShapeOnX/Y and returnXToZero/returnYToZero keep it in
 * step.
 */
using quaberia.common.util;

namespace quaberia.renderer.shapes {

    public class LineShape : QuabeRiaShape {

        private int endX = 0, endY = 0;
        private ColorInfo borderColor;
        private double linethickness = 0;
        private string type = "solid";

        public virtual int getEndX() {
            return this.endX;
        }

        public virtual void setEndX(int _endX) {
            this.endX = _endX;
        }

        public virtual int getEndY() {
            return this.endY;
        }

        public virtual void setEndY(int _endY) {
            this.endY = _endY;
        }

        public virtual ColorInfo getBorderColor() {
            return this.borderColor;
        }

        public virtual void setBorderColor(ColorInfo _borderColor) {
            this.borderColor = _borderColor;
        }

        public virtual string getType() {
            return this.type;
        }

        public virtual void setType(string _type) {
            this.type = _type;
        }

        public virtual double getLinethickness() {
            return this.linethickness;
        }

        public virtual void setLinethickness(double _linethickness) {
            this.linethickness = _linethickness;
        }

        /// <summary>
        /// The end point moves after the base move by the same diff: endX 10 with diff 5 becomes
        /// 15, and a negative diff moves it left.
        /// </summary>
        public override void moveAllOnX(int diff) {
            base.moveAllOnX(diff);
            this.endX += diff;
        }

        public override void moveAllOnY(int diff) {
            base.moveAllOnY(diff);
            this.endY += diff;
        }
    }
}
