/*
 * Represents a mosaic region on the canvas. While IsCache is false, Draw only shades the area with
 * translucent black. Once IsCache is set, the first Draw for a new rectangle crops the background
 * through GetRect, pixelates the crop in place with the Pixelate extension, and keeps it as
 * currentImage along with LastRect. Later calls with the same rectangle reuse that bitmap instead
 * of cropping again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace CatchTools
{
    /// <summary>
    /// 马赛克类。绘制马赛克区域的算法都在这个类里实现。
    /// </summary>
    internal class DrawMosaic : DrawRectangle
    {
        public DrawMosaic()
            : this(0, 0, 1, 1)
        {
        }

        public DrawMosaic(int x, int y, int width, int height)
        {
            Rectangle = new Rectangle(x, y, width, height);
            Initialize();
        }

        /// <summary>
        /// 根据当前矩形对象创建出一个新的矩形对象的副本。
        /// </summary>
        /// <returns>返回当前对象的一个新的副本。</returns>
        public override DrawObject Clone()
        {
            DrawMosaic obj = new DrawMosaic();
            obj.Rectangle = Rectangle;
            obj.BackgroundImageEx = BackgroundImageEx;
            // Copying IsCache means a clone of a finished mosaic draws pixelated rather than as
            // the translucent preview.
            obj.IsCache = IsCache;

            FillDrawObjectFields(obj);

            return obj;
        }

        /// <summary>
        /// 检查指定的点是否落在矩形内部。
        /// </summary>
        /// <param name="point">要检查的点。</param>
        /// <returns>true表示点在当前矩形内，false点不在当前矩形内。</returns>
        public override bool PointInObject(Point point)
        {
            // A hit needs the point inside the normalized rectangle and also either the object
            // selected or Ctrl held; otherwise no drag starts from inside it.
            Rectangle rectangle = Rectangle.GetNormalizedRectangle();

            //必须要检查指定点是否落在矩形内部，并且当前矩形为选中状态时才可以进行矩形内部的拖拽
            if (rectangle.Contains(point) && Selected)
            {
                return true;
            } 
            //没有选中时按住ctrl键也可以拖拽已有矩形内部
            if(rectangle.Contains(point) && IsAnyModifierPressed(KeyModifiers.Ctrl))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 绘制当前的矩形
        /// </summary>
        /// <param name="g">当前画图区。</param>
        public override void Draw(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            Rectangle rectangle = DrawRectangle.GetNormalizedRectangle(Rectangle);
            if (rectangle.IsLimt())
            {
                Bitmap rectBitmap;
                // Cropping is redone whenever the normalized rectangle differs from the cached
                // one, so resizing or moving makes a fresh crop.
                if (LastRect != rectangle)
                {
                    rectBitmap = GetRect(BackgroundImageEx, rectangle);

                    // Only a committed mosaic keeps its crop. Pixelating after storing it leaves
                    // currentImage holding the pixelated pixels, since both names refer to the
                    // same bitmap.
                    if (IsCache)
                    {
                        if (currentImage != null)
                            currentImage.Dispose();
                        currentImage = rectBitmap;
                        LastRect = rectangle;
                        rectBitmap.Pixelate();
                        g.DrawImage(rectBitmap, rectangle);  
                    }
                    else
                    {
                        // During a drag the crop is disposed at once and a 50-alpha black fill
                        // stands in for the effect, so no pixelation runs on mouse moves.
                        rectBitmap.Dispose();
                        //绘制一个半透明假象
                        using (Brush brush = new SolidBrush(Color.FromArgb(50, Color.Black)))
                        {
                            g.FillRectangle(brush, rectangle);
                        }
                    }

                }
                else
                {
                    rectBitmap = currentImage;
                    // The cached bitmap is drawn only if both sides exceed 6 pixels; an area of
                    // 6x6 or smaller draws nothing on repeat calls.
                    if (rectBitmap.Width > 6 && rectBitmap.Height > 6)
                        g.DrawImage(rectBitmap, rectangle);
                }
            }
        }

        /// <summary>
        /// 获取选中的矩形
        /// </summary>
        public Bitmap GetRect(Image pic, Rectangle Rect)
        {
            // Builds a transparent bitmap sized to Rect and copies the Rect region of pic to its
            // origin with nearest-neighbour sampling. For example, Rect (40,30,100,50) gives a
            // 100x50 bitmap of those source pixels. The caller owns the result.
            Rectangle origin = new Rectangle(0, 0, Rect.Width, Rect.Height);
            Bitmap bmp = new Bitmap(origin.Width, origin.Height);
            Graphics graph = Graphics.FromImage(bmp);
            graph.InterpolationMode = InterpolationMode.NearestNeighbor;
            graph.PixelOffsetMode = PixelOffsetMode.Half;
            graph.Clear(Color.FromArgb(0, 0, 0, 0));
            //截取选择区域的图像
            graph.DrawImage(pic, origin, Rect, GraphicsUnit.Pixel);
            graph.Dispose();
            return bmp;
        }

        /// <summary>
        /// 获取当前对象的类型。
        /// </summary>
        public override DrawToolType NoteType
        {
            get
            {
                return DrawToolType.Mosaic;
            }
        }
    }
}
