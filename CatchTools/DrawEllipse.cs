/*
 * Draws an ellipse outline inscribed in the inherited Rectangle and hit-tests it as a ring around
 * that outline. Draw paints only when the normalized rectangle passes IsLimt. It uses the object's
 * Color, a width run through PrimaryScreen.DPIValue and an optional 3-on, 3-off dash.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
 
namespace CatchTools
{
    [Serializable]
    class DrawEllipse: DrawRectangle
    {
        public DrawEllipse() : this(0, 0, 1, 1)
        {
        }

        public DrawEllipse(int x, int y, int width, int height)
        {
            Rectangle = new Rectangle(x, y, width, height);

            Initialize();
        }

        /// <summary>
        /// Rectangle is a struct, so this assignment copies it; FillDrawObjectFields is then left
        /// to copy the rest.
        /// </summary>
        public override DrawObject Clone()
        {
            DrawEllipse newEl = new DrawEllipse();
            newEl.Rectangle = Rectangle;
            FillDrawObjectFields(newEl);
            return newEl;
        }

        public override void Draw(Graphics g)
        {
            // use g.SmoothingMode property to avoid jagged drawing
            g.SmoothingMode = SmoothingMode.HighQuality;

            // ensure Rectangle has non-negative width and height
            Rectangle r = DrawRectangle.GetNormalizedRectangle(Rectangle);
            
                if (r.IsLimt() == true)
                {


                    // The white given here is overwritten on the next line by the object's Color.
                    Pen pen = new Pen(Color.White);
                    pen.Color = Color;
                    pen.Width = PrimaryScreen.DPIValue(PenWidth);
                    if (IsDot == true)
                        pen.DashPattern = new float[] { 3, 3 };
                    g.DrawEllipse(pen, DrawRectangle.GetNormalizedRectangle(Rectangle));
                    pen.Dispose();
                }

        }

        public override DrawToolType NoteType
        {
            get { return DrawToolType.Ellipse; }
        }

        public override bool PointInObject(Point point)
        {
            // A point hits when it is inside the ellipse grown 5 px on every side but outside the
            // one shrunk 5 px. For rect (0,0,100,50) that is inside (-5,-5,110,60) and outside
            // (5,5,90,40).
            var rect = Rectangle.GetNormalizedRectangle();
            Rectangle rect1 = new Rectangle(rect.X - 5, rect.Y - 5, rect.Width + 10, rect.Height + 10);
            Rectangle rect2 = new Rectangle(rect.X + 5, rect.Y + 5, rect.Width - 10, rect.Height - 10);
            if (ContainsE(rect1, point) && !ContainsE(rect2, point))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        public bool ContainsE(Rectangle rectangle, Point pt)
        {

            // A fresh path is built per call and disposed on both branches before returning.
            GraphicsPath obj = new GraphicsPath();
            obj.AddEllipse(rectangle);
            if (obj.IsVisible(pt))
            {

                obj.Dispose();
                return true;
            }
            else
            {
                obj.Dispose();
                return false;
            }
        }




    }

}
