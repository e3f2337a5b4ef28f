/*
 * Paints only a solid fill of its colour over its normalized rectangle, with no outline, and skips
 * painting when IsLimt rejects that rectangle.
 */
using System.Drawing;

namespace CatchTools
{
    /// <summary>
    /// 矩形填充: a rectangle filled with its colour, e.g. to cover a part of the capture.
    /// </summary>
    internal class DrawRectangleFill : DrawRectangle
    {
        public DrawRectangleFill()
            : this(0, 0, 1, 1)
        {
        }

        public DrawRectangleFill(int x, int y, int width, int height)
            : base(x, y, width, height)
        {
        }

        public override DrawObject Clone()
        {
            DrawRectangleFill obj = new DrawRectangleFill();
            // The field is copied directly, bypassing the Rectangle property, and
            // FillDrawObjectFields adds the shared fields.
            obj.rectangle = rectangle;
            FillDrawObjectFields(obj);
            return obj;
        }

        public override void Draw(Graphics g)
        {
            // Normalizing lets a box dragged up or to the left still fill correctly.
            Rectangle r = GetNormalizedRectangle(Rectangle);
            if (r.IsLimt())
            {
                using (Brush brush = new SolidBrush(Color))
                {
                    g.FillRectangle(brush, r);
                }
            }
        }

        public override DrawToolType NoteType
        {
            get
            {
                return DrawToolType.RectangleFill;
            }
        }
    }
}
