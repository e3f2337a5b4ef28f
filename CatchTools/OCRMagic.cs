/*
 * Crops or perspective-corrects a four-cornered region of a bitmap, and defines a PictureBox
 * button whose icon is redrawn whenever its selection changes. Transformation expects corners in
 * the order top-left, top-right, bottom-right, bottom-left. An axis-aligned rectangle is cut out
 * through GetRect. Any other quadrilateral goes through AForge's
 * SimpleQuadrilateralTransformation, sized from the shorter opposite sides. PictureBoxEx's
 * Selected setter regenerates Image through Setimage, which picks a color from the selection state
 * and an icon from picType.
 */
using AForge;
using AForge.Imaging.Filters;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Point = System.Drawing.Point;
namespace CatchTools
{
    public class OCRMagic
    {
        public static Bitmap GetRect(Image pic, Rectangle Rect)
        {
            // The destination starts at the origin, so Rect's area lands at (0,0) of a bitmap
            // exactly Rect's size.
            Rectangle RectBox = new Rectangle(0, 0, Rect.Width, Rect.Height);
            Bitmap map = new Bitmap(RectBox.Width, RectBox.Height);

            Graphics g = Graphics.FromImage(map);
            // Nearest-neighbor sampling with a half-pixel offset copies source pixels one-to-one,
            // without blending at the crop edges.
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            // Any part of Rect outside pic stays transparent in the result.
            g.Clear(Color.FromArgb(0, 0, 0, 0));
            g.DrawImage(pic, RectBox, Rect, GraphicsUnit.Pixel);
            g.Dispose();

            return map;
        }

        /// <summary>
        /// 两点之间距离
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        public static int distance(PointF p1, PointF p2)
        {
            // Euclidean distance rounded to an int; Convert.ToInt32 rounds halves to even, so 2.5
            // becomes 2.
            double _distance = 0;
            _distance = Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));
            return Convert.ToInt32(_distance);
        }

        /// <summary>
        /// 重整
        /// </summary>
        /// <param name="isimage">是否匹配</param>
        /// <param name="vertex">四个点位</param>
        /// <param name="BackgroundImageEx">源图片</param>
        /// <returns>返回最终图片</returns>
        public static Bitmap Transformation(out bool isimage, System.Drawing.Point[] vertex, Bitmap BackgroundImageEx)
        {
            // The caller's bitmap is read directly by both branches; each returns a newly created
            // bitmap.
            Bitmap map = BackgroundImageEx;
            List<Point> points = new List<Point>();
            Point p1 = vertex[0];
            Point p2 = vertex[1];
            Point p3 = vertex[2];
            Point p4 = vertex[3];
            points.Add(p1);
            points.Add(p2);
            points.Add(p3);
            points.Add(p4);
            // This is the bounding box of the four corners; for an axis-aligned rectangle in the
            // expected order, its width and height equal the sides compared in the test below.
            var minX = points.Min(s => s.X);
            var minY = points.Min(s => s.Y);
            var maxX = points.Max(s => s.X);
            var maxY = points.Max(s => s.Y);
            int width, height;
            width = maxX - minX;
            height = maxY - minY;
            Bitmap _map = null;
            // 无偏移图形重整矫正
            if (width == p2.X - p1.X && height == p4.Y - p1.Y && width == p3.X - p4.X && height == p3.Y - p2.Y)
            {
                // This branch is reached only for an axis-aligned rectangle. For example, corners
                // (10,10),(50,10),(50,30),(10,30) give width 40 and height 20, producing a plain
                // 40×20 crop.
                _map = GetRect(map, new Rectangle(p1.X, p1.Y, p2.X - p1.X, p4.Y - p1.Y));
                // Both branches set isimage to true, so callers always receive true.
                isimage = true;
                return _map;
            }
            // 偏移图形重整矫正
            else
            {
                #region
                List<int> heights = new List<int>();
                int h1 = distance(p1, p4);
                int h2 = distance(p2, p3);
                heights.Add(h1);
                heights.Add(h2);
                // The output size uses the shorter of each pair of opposite sides, e.g. a left
                // side of 100 and a right side of 96 give height 96.
                height = heights.Min(s => s);
                List<int> widths = new List<int>();
                int w1 = distance(p1, p2);
                int w2 = distance(p4, p3);
                widths.Add(w1);
                widths.Add(w2);
                width = widths.Min(s => s);
                #endregion
                // Corners are passed in the same p1..p4 order, and the filter maps them onto the
                // corners of the width×height output.
                List<IntPoint> a = new List<IntPoint>();
                a.Add(new IntPoint(p1.X, p1.Y));
                a.Add(new IntPoint(p2.X, p2.Y));
                a.Add(new IntPoint(p3.X, p3.Y));
                a.Add(new IntPoint(p4.X, p4.Y));
                AForge.Imaging.Filters.SimpleQuadrilateralTransformation filter = new AForge.Imaging.Filters.SimpleQuadrilateralTransformation(a, width, height);
                //滤镜图像处理
                Bitmap result = filter.Apply(map);
                {
                    isimage = true;//是否匹配
                    return result;
                }
            }
        }
    }
    public class PictureBoxEx:PictureBox
    {
        /// <summary>
        /// Setting Selected, even to its current value, rebuilds Image through Setimage.
        /// </summary>
        public Boolean Selected
        {
            get
            {
                return selected;
            }
            set
            {
                selected = value;
                this.Image = Setimage();
            }
        }
        public Image Setimage()
        {
            // The check or uncheck color is passed to every icon builder.
            Color a;
            if (Selected == true)
            {
                a = CustomColor.CheckColor;
            }
            else
            {
                a = CustomColor.UnCheckColor;
            }
            // The blank 10×10 bitmap is returned only for picType values that have no case, such
            // as Catch or Pointer.
            Image image = new Bitmap(10, 10);
            switch (picType)
            {
                case PicType.Column:
                    image = ImageHelp.CreateColumn(a, false);
                    break;
                case PicType.Magic:
                    image = ImageHelp.CreateMagic(a, false);
                    break;
                case PicType.Table:
                    image = ImageHelp.CreateTable(a, false);
                    break;
                case PicType.LineX:
                    image = ImageHelp.CreateLineX(a, false);
                    break;
                case PicType.LineY:
                    image = ImageHelp.CreateLineY(a, false);
                    break;
                case PicType.LineMove:
                    image = ImageHelp.CreateLineMove(a, false);
                    break;
                case PicType.SplitLineX:
                    image = ImageHelp.CreateSplitLineX(a, false);
                    break;
                case PicType.SplitLineY:
                    image = ImageHelp.CreateSplitLineY(a, false);
                    break;
            }
            return image;
        }
        /// <summary>
        /// Set this before Selected, because the setter builds the icon from it.
        /// </summary>
        public PicType picType;
        private bool selected = false;
        public enum PicType
        {
            Catch,
            QuickCatch,
            MultiCatch,
            Pointer,
            Rectangle,
            Ellipse,
            Line,
            Text,
            Arrow,
            Step,
            Mosaic,
            Gaus,
            Polygon,
            Highlight,
            RectangleFill,
            Column,
            Magic,
            Table,
            LineX,
            LineY,
            SplitLineX,
            SplitLineY,
            LineMove,
            NumberOfDrawTools
        }
    }
}
