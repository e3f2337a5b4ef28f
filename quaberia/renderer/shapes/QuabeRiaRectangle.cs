/*
 * An immutable rectangle with an origin at startX and startY plus a width and height. The
 * constructor sets all four values, and the getters expose them unchanged.
 */
namespace quaberia.renderer.shapes
{
    public class QuabeRiaRectangle
    {
        private double startX = 0;
        private double startY = 0;
        private double width = 0;
        private double height = 0;

        /// <summary>
        /// No checks are made, so zero or negative widths and heights are stored as given.
        /// </summary>
        public QuabeRiaRectangle(double  _x, double _y, double _width, double _height){
            startX = _x;startY = _y; width = _width; height = _height;
        }
        public virtual double  getX() {return startX;}
        public virtual double  getY() {return startY;}
        public virtual double  getWidth() {return width;}
        public virtual double  getHeight() {return height;}
    }
}
