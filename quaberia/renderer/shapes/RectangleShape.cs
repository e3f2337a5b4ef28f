/*
 * Holds drawing parameters for a rectangle: border thickness, border and fill colours, corner
 * rounding and a fill flag. Each one has a virtual getter and setter with no validation.
 */
namespace quaberia.renderer.shapes
{
    /// <summary> Cette classe decrit un rectangule. Elle peut etre plein ou pas. Ses
    /// contours peuvent etre tres epais.
    ///
    /// </summary>
    public class RectangleShape:QuabeRiaShape {
        /// <summary>
        /// Starts at 0, and the setter accepts any int, including negatives.
        /// </summary>
        private int linethickness = 0;
        /// <summary>
        /// Both colours stay null until a setter is called.
        /// </summary>
        private quaberia.common.util.ColorInfo borderColor;
        private quaberia.common.util.ColorInfo fillColor;
        /// <summary>
        /// Starts at 0 and is stored exactly as given.
        /// </summary>
        private int rondedCorner = 0;
        /// <summary>
        /// Starts false, so a new rectangle is unfilled until setFill(true) is called, even if a
        /// fill colour has been set.
        /// </summary>
        private bool fill = false;

        public virtual bool isFill()
        {
            return fill;
        }

        public virtual void setFill(bool _fill)
        {
            fill = _fill;
        }

        public virtual int getLinethickness()
        {
            return linethickness;
        }

        public virtual void setLinethickness(int _linethickness)
        {
            linethickness = _linethickness;
        }

        public virtual quaberia.common.util.ColorInfo getBorderColor()
        {
            return borderColor;
        }

        public virtual void setBorderColor(quaberia.common.util.ColorInfo _borderColor)
        {
            borderColor = _borderColor;
        }

        public virtual quaberia.common.util.ColorInfo getFillColor()
        {
            return fillColor;
        }

        public virtual void setFillColor(quaberia.common.util.ColorInfo _fillColor)
        {
            fillColor = _fillColor;
        }

        public virtual int getRondedCorner()
        {
            return rondedCorner;
        }

        public virtual void setRondedCorner(int _rondedCorner)
        {
            rondedCorner = _rondedCorner;
        }
    }
}
