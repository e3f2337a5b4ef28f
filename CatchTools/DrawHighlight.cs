using System.Drawing;

namespace CatchTools
{
    /// <summary>
    /// 高亮区域: the background under it passed through Effect.HighlightImage in the object's
    /// colour, like a highlighter pen.
    /// </summary>
    internal class DrawHighlight : DrawMosaic
    {
        public DrawHighlight()
            : this(0, 0, 1, 1)
        {
        }

        public DrawHighlight(int x, int y, int width, int height)
            : base(x, y, width, height)
        {
        }

        public override DrawObject Clone()
        {
            DrawHighlight obj = new DrawHighlight();
            obj.Rectangle = Rectangle;
            obj.BackgroundImageEx = BackgroundImageEx;
            obj.IsCache = IsCache;
            FillDrawObjectFields(obj);
            return obj;
        }

        public override void Draw(Graphics g)
        {
            Rectangle rectangle = DrawRectangle.GetNormalizedRectangle(Rectangle);
            if (!rectangle.IsLimt() || BackgroundImageEx == null)
            {
                return;
            }
            if (!IsCache)
            {
                // While dragging, a tint of the colour stands in.
                using (Brush brush = new SolidBrush(Color.FromArgb(80, Color)))
                {
                    g.FillRectangle(brush, rectangle);
                }
                return;
            }
            // Redone when the area moved or resized, or when a new colour was chosen
            // (IsChangeColor, set by the colour buttons).
            if (LastRect != rectangle || IsChangeColor || currentImage == null)
            {
                Bitmap rectBitmap = GetRect(BackgroundImageEx, rectangle);
                rectBitmap.HighlightImage(Color);
                if (currentImage != null)
                    currentImage.Dispose();
                currentImage = rectBitmap;
                LastRect = rectangle;
                IsChangeColor = false;
            }
            g.DrawImage(currentImage, rectangle);
        }

        public override DrawToolType NoteType
        {
            get
            {
                return DrawToolType.Highlight;
            }
        }
    }
}
