// Stand-in for AForge.IntPoint and AForge.Imaging.Filters.SimpleQuadrilateralTransformation of the
// AForge.NET imaging library (not served on NuGet). The perspective warp is done by OpenCvSharp's
// GetPerspectiveTransform and WarpPerspective.
using System.Collections.Generic;
using System.Drawing;
using OpenCvSharp;
using OpenCvSharp.Extensions;

namespace AForge
{
    public struct IntPoint
    {
        public int X;
        public int Y;

        public IntPoint(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
}

namespace AForge.Imaging.Filters
{
    /// <summary>
    /// Maps the quadrilateral given by four corners (top-left, top-right, bottom-right, bottom-left,
    /// in that order) of the source image onto a new width x height image.
    /// </summary>
    public class SimpleQuadrilateralTransformation
    {
        private readonly List<IntPoint> corners;
        private readonly int newWidth;
        private readonly int newHeight;

        public SimpleQuadrilateralTransformation(List<IntPoint> sourceQuadrilateral, int newWidth, int newHeight)
        {
            corners = sourceQuadrilateral;
            this.newWidth = newWidth;
            this.newHeight = newHeight;
        }

        /// <summary>Returns a new bitmap (8bpp grey, 24bpp or 32bpp ARGB, as the source); the source is not changed.</summary>
        public Bitmap Apply(Bitmap image)
        {
            Point2f[] from = new Point2f[4];
            for (int i = 0; i < 4; i++)
            {
                from[i] = new Point2f(corners[i].X, corners[i].Y);
            }
            // Corner pixels land on the corner pixels of the result.
            Point2f[] to =
            {
                new Point2f(0, 0),
                new Point2f(newWidth - 1, 0),
                new Point2f(newWidth - 1, newHeight - 1),
                new Point2f(0, newHeight - 1)
            };
            using (Mat src = BitmapConverter.ToMat(image))
            using (Mat dst = new Mat())
            using (Mat matrix = Cv2.GetPerspectiveTransform(from, to))
            {
                Cv2.WarpPerspective(src, dst, matrix, new OpenCvSharp.Size(newWidth, newHeight), InterpolationFlags.Linear);
                return BitmapConverter.ToBitmap(dst);
            }
        }
    }
}
