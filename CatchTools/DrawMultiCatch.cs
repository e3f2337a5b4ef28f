using System.Drawing;
using System.Drawing.Drawing2D;

namespace CatchTools
{
    /// <summary>
    /// One numbered region of the multi capture (多区域). The overlay dims the whole screen in
    /// multi mode; the region shows the frozen background undimmed, its border and its number.
    /// </summary>
    internal class DrawMultiCatch : DrawRectangle
    {
        public DrawMultiCatch()
            : this(0, 0, 1, 1)
        {
        }

        public DrawMultiCatch(int x, int y, int width, int height)
            : base(x, y, width, height)
        {
            BackgroundImageEx = StaticValue.drawArea?.BackgroundImageEx;
        }

        public override DrawObject Clone()
        {
            DrawMultiCatch obj = new DrawMultiCatch();
            obj.rectangle = rectangle;
            obj.Text = Text;
            obj.BackgroundImageEx = BackgroundImageEx;
            FillDrawObjectFields(obj);
            return obj;
        }

        public override DrawToolType NoteType
        {
            get { return DrawToolType.MultiCatch; }
        }

        public override void Draw(Graphics g)
        {
            Rectangle r = GetNormalizedRectangle(Rectangle);
            if (r.Width < 1 || r.Height < 1)
            {
                return;
            }
            if (BackgroundImageEx != null)
            {
                g.DrawImage(BackgroundImageEx, r, r, GraphicsUnit.Pixel);
            }
            Color color = CustomColor.CheckColor;
            g.SmoothingMode = SmoothingMode.HighSpeed;
            using (Pen pen = new Pen(color, 1))
            {
                g.DrawRectangle(pen, r);
            }
            // The number sits in a small box on the top-left corner.
            using (Font font = new Font("Arial", 9f, FontStyle.Bold))
            {
                string text = Text ?? "";
                Size size = g.MeasureString(text, font).ToSize();
                Rectangle label = new Rectangle(r.X, r.Y, size.Width + PrimaryScreen.DPIValue(4), size.Height);
                using (Brush brush = new SolidBrush(color))
                {
                    g.FillRectangle(brush, label);
                }
                g.DrawString(text, font, Brushes.White, label.X + PrimaryScreen.DPIValue(2), label.Y);
            }
            if (Selected)
            {
                using (Brush brush = new SolidBrush(color))
                {
                    for (int i = 1; i <= HandleCount; i++)
                    {
                        g.FillRectangle(brush, GetHandleRectangle2(i));
                    }
                }
            }
        }

        /// <summary>
        /// The whole region is a hit, so a press inside moves it.
        /// </summary>
        public override bool PointInObject(Point point)
        {
            return GetNormalizedRectangle(Rectangle).Contains(point);
        }
    }
}
