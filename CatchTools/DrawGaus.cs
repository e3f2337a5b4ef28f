/*
 * Paints a blurred copy of the frozen background, cut to the area's normalized rectangle. The
 * result is cached in currentImage and keyed by LastRect, so repainting an unchanged area only
 * redraws that bitmap.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CatchTools
{
    /// <summary>
    /// 高斯模糊区域: like the mosaic, but the background under it is blurred (Effect.GausBlur).
    /// </summary>
    internal class DrawGaus : DrawMosaic
    {
        public DrawGaus()
            : this(0, 0, 1, 1)
        {
        }

        public DrawGaus(int x, int y, int width, int height)
            : base(x, y, width, height)
        {
        }

        public override DrawObject Clone()
        {
            DrawGaus obj = new DrawGaus();
            obj.Rectangle = Rectangle;
            // The clone shares the same background image reference, so both blur the same
            // screenshot pixels.
            obj.BackgroundImageEx = BackgroundImageEx;
            obj.IsCache = IsCache;
            FillDrawObjectFields(obj);
            return obj;
        }

        public override void Draw(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            Rectangle rectangle = DrawRectangle.GetNormalizedRectangle(Rectangle);
            if (!rectangle.IsLimt() || BackgroundImageEx == null)
            {
                return;
            }
            // The blur is redone only when the area moved or changed size; until the drag ends
            // (IsCache) a translucent preview stands in.
            if (LastRect != rectangle)
            {
                if (IsCache)
                {
                    // Only the cut-out is blurred, so the cost follows the area's size and the
                    // pixels outside it stay sharp.
                    Bitmap rectBitmap = GetRect(BackgroundImageEx, rectangle);
                    rectBitmap.GausBlur();
                    // The previous blurred bitmap is disposed before it is replaced, so only one
                    // is held at a time.
                    if (currentImage != null)
                        currentImage.Dispose();
                    currentImage = rectBitmap;
                    LastRect = rectangle;
                    g.DrawImage(rectBitmap, rectangle);
                }
                else
                {
                    // LastRect is not updated here, so the first paint after the drag ends still
                    // sees a changed rectangle and builds the blur.
                    using (Brush brush = new SolidBrush(Color.FromArgb(50, Color.Black)))
                    {
                        g.FillRectangle(brush, rectangle);
                    }
                }
            }
            else
            {
                g.DrawImage(currentImage, rectangle);
            }
        }

        public override DrawToolType NoteType
        {
            get
            {
                return DrawToolType.Gaus;
            }
        }
    }
}
