/*
 * Draws a numbered step mark as a filled circle in its rectangle, with its Text centred in white
 * at half the circle's height. It has no resize handles, and any point in its normalized rectangle
 * selects it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CatchTools
{
    /// <summary>
    /// 序号: a filled circle in the object's colour with its number (Text) in white.
    /// </summary>
    internal class DrawStep : DrawRectangle
    {
        public DrawStep()
            : this(0, 0, 1, 1)
        {
        }

        public DrawStep(int x, int y, int width, int height)
            : base(x, y, width, height)
        {
        }

        public override DrawObject Clone()
        {
            // The rectangle and Text are copied here before FillDrawObjectFields runs on the new
            // object.
            DrawStep obj = new DrawStep();
            obj.rectangle = rectangle;
            obj.Text = Text;
            FillDrawObjectFields(obj);
            return obj;
        }

        public override DrawToolType NoteType
        {
            get { return DrawToolType.Step; }
        }

        /// <summary>
        /// A step mark is moved, never resized.
        /// </summary>
        public override int HandleCount
        {
            get { return 0; }
        }

        public override void Draw(Graphics g)
        {
            // Normalizing first lets a rectangle dragged up or left still draw. Below 2 pixels a
            // side nothing is painted, so the 1x1 default stays invisible.
            Rectangle r = GetNormalizedRectangle(Rectangle);
            if (r.Width < 2 || r.Height < 2)
            {
                return;
            }
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            using (Brush brush = new SolidBrush(Color))
            {
                g.FillEllipse(brush, r);
            }
            // The font is sized in pixels at half the height, so a 40-pixel circle gets a 20-pixel
            // bold number.
            using (Font font = new Font("Arial", r.Height * 0.5f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (StringFormat format = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                // A null Text is drawn as an empty string, which leaves a plain circle.
                g.DrawString(Text ?? "", font, Brushes.White, r, format);
            }
        }

        /// <summary>
        /// The whole mark is a hit.
        /// </summary>
        public override bool PointInObject(Point point)
        {
            // The test uses the rectangle, so its corners outside the circle also count as hits.
            return GetNormalizedRectangle(Rectangle).Contains(point);
        }
    }
}
