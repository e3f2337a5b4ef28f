/*
 * Holds an integer position, width and height and an antialias flag for a shape, with antialiasing
 * on until it is set otherwise.
 */
namespace quaberia.renderer.shapes
{
    public class QuabeRiaShape
    {
        private int shapeX = 0;
        private int shapeY = 0;
        private int width = 0;
        private int height = 0;
        private bool antialias = true;


        public virtual int getX()
        {
            return this.shapeX;
        }

        public virtual void setX(int _x)
        {
            this.shapeX = _x;
        }

        public virtual int getY()
        {
            return this.shapeY;
        }

        public virtual void setY(int _y)
        {
            this.shapeY = _y;
        }

        public virtual int getWidth()
        {
            return this.width;
        }

        public virtual void setWidth(int _width)
        {
            this.width = _width;
        }

        public virtual int getHeight()
        {
            return this.height;
        }

        public virtual void setHeight(int _height)
        {
            this.height = _height;
        }

        public virtual bool isAntialias()
        {
            return this.antialias;
        }

        public virtual void setAntialias(bool _antialias)
        {
            this.antialias = _antialias;
        }

        /// <summary>
        /// Shifts only the stored origin by diff; width and height stay as they are.
        /// </summary>
        public virtual void moveAllOnX(int diff)
        {
            this.shapeX += diff;
        }
        public virtual void moveAllOnY(int diff)
        {
            this.shapeY += diff;
        }
    }
}
