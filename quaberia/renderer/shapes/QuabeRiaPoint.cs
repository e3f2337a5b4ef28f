/*
 * An immutable 2D point of doubles, set once in the constructor and read through its getters.
 */
namespace quaberia.renderer.shapes
{
    public class QuabeRiaPoint
    {
        private double pointX = 0;
        private double pointY = 0;
        public QuabeRiaPoint(double _x, double _y): base()
        {
            pointX = _x;
            pointY = _y;
        }
        public virtual double getX() { return pointX; }
        public virtual double getY() { return pointY; }
    }
}
