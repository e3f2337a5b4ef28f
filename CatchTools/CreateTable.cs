using System;
using System.Collections.Generic;
using System.Drawing;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using VelnoVel;
using Rect = OpenCvSharp.Rect;
using Size = OpenCvSharp.Size;

namespace CatchTools
{
    /// <summary>
    /// Table analysis of a captured area with OpenCV: the ruling lines of a table and the text
    /// columns between them. Dark ink on a light background is assumed.
    /// </summary>
    public class CreateTable
    {
        /// <summary>
        /// Lines within this many pixels of the image edge are the table's border, which the
        /// caller draws itself.
        /// </summary>
        private const int BorderMargin = 5;

        /// <summary>
        /// The image with its horizontal and vertical ruling lines painted white, in the Mat
        /// layout BitmapConverter.ToMat gives (3 or 4 channels).
        /// </summary>
        public Mat DrawTableLine(Bitmap bitmap)
        {
            Mat src = BitmapConverter.ToMat(bitmap);
            using (Mat binary = Binary(src))
            using (Mat lines = LineMask(binary))
            {
                src.SetTo(Scalar.All(255), lines);
            }
            return src;
        }

        /// <summary>
        /// The text columns, left to right: runs of columns holding ink (rulings left out),
        /// separated by blank gaps, each cut to the rows its ink spans.
        /// </summary>
        public List<System.Drawing.Rectangle> GetRectangles(Bitmap bitmap)
        {
            List<System.Drawing.Rectangle> result = new List<System.Drawing.Rectangle>();
            using (Mat src = BitmapConverter.ToMat(bitmap))
            using (Mat binary = Binary(src))
            {
                using (Mat mask = LineMask(binary))
                {
                    binary.SetTo(Scalar.All(0), mask);
                }
                List<int[]> runs = Runs(Profile(binary, ReduceDimension.Row));
                // A gap narrower than half a character lies inside a character (between the
                // strokes of 川), not between two columns. The character size is the median
                // height of the rows of ink.
                List<int[]> lines = Runs(Profile(binary, ReduceDimension.Column));
                lines.Sort((a, b) => (a[1] - a[0]).CompareTo(b[1] - b[0]));
                int minGap = lines.Count == 0 ? 2 : Math.Max(2, (lines[lines.Count / 2][1] - lines[lines.Count / 2][0]) / 2);
                List<int[]> columns = new List<int[]>();
                foreach (int[] run in runs)
                {
                    if (columns.Count > 0 && run[0] - columns[columns.Count - 1][1] < minGap)
                    {
                        columns[columns.Count - 1][1] = run[1];
                    }
                    else
                    {
                        columns.Add(run);
                    }
                }
                foreach (int[] column in columns)
                {
                    using (Mat strip = new Mat(binary, new Rect(column[0], 0, column[1] - column[0], binary.Rows)))
                    {
                        List<int[]> rows = Runs(Profile(strip, ReduceDimension.Column));
                        if (rows.Count == 0)
                        {
                            continue;
                        }
                        int top = Math.Max(0, rows[0][0] - 2);
                        int bottom = Math.Min(binary.Rows, rows[rows.Count - 1][1] + 2);
                        int left = Math.Max(0, column[0] - 2);
                        int right = Math.Min(binary.Cols, column[1] + 2);
                        result.Add(new System.Drawing.Rectangle(left, top, right - left, bottom - top));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The horizontal ruling lines inside the table, top to bottom, each from its left to its
        /// right end at its middle row.
        /// </summary>
        public List<Draw_Line> GetLineX(Bitmap bitmap)
        {
            return GetLines(bitmap, true);
        }

        /// <summary>
        /// The vertical ruling lines inside the table, left to right, each from its top to its
        /// bottom end at its middle column.
        /// </summary>
        public List<Draw_Line> GetLineY(Bitmap bitmap)
        {
            return GetLines(bitmap, false);
        }

        private static List<Draw_Line> GetLines(Bitmap bitmap, bool horizontal)
        {
            List<Rect> boxes = new List<Rect>();
            using (Mat src = BitmapConverter.ToMat(bitmap))
            using (Mat binary = Binary(src))
            using (Mat lines = Lines(binary, horizontal))
            {
                Cv2.FindContours(lines, out OpenCvSharp.Point[][] contours, out _, RetrievalModes.External, ContourApproximationModes.ApproxSimple);
                int size = horizontal ? binary.Rows : binary.Cols;
                foreach (OpenCvSharp.Point[] contour in contours)
                {
                    Rect box = Cv2.BoundingRect(contour);
                    int middle = horizontal ? box.Y + box.Height / 2 : box.X + box.Width / 2;
                    if (middle >= BorderMargin && middle < size - BorderMargin)
                    {
                        boxes.Add(box);
                    }
                }
            }
            boxes.Sort((a, b) => horizontal ? a.Y.CompareTo(b.Y) : a.X.CompareTo(b.X));
            List<Draw_Line> result = new List<Draw_Line>();
            Rect last = new Rect();
            foreach (Rect box in boxes)
            {
                // A double ruling (two lines a few pixels apart) counts once.
                if (result.Count > 0 && (horizontal ? box.Y - last.Bottom : box.X - last.Right) <= 3)
                {
                    last = last.Union(box);
                    result.RemoveAt(result.Count - 1);
                }
                else
                {
                    last = box;
                }
                result.Add(horizontal
                    ? new Draw_Line { StartPoint = new PointF(last.Left, last.Y + last.Height / 2), EndPoint = new PointF(last.Right, last.Y + last.Height / 2) }
                    : new Draw_Line { StartPoint = new PointF(last.X + last.Width / 2, last.Top), EndPoint = new PointF(last.X + last.Width / 2, last.Bottom) });
            }
            return result;
        }

        /// <summary>
        /// Ink as 255 on 0: each pixel against the mean of its 15×15 neighbourhood, so thin light
        /// grey rulings count too.
        /// </summary>
        private static Mat Binary(Mat src)
        {
            using (Mat grey = new Mat())
            {
                switch (src.Channels())
                {
                    case 1:
                        src.CopyTo(grey);
                        break;
                    case 4:
                        Cv2.CvtColor(src, grey, ColorConversionCodes.BGRA2GRAY);
                        break;
                    default:
                        Cv2.CvtColor(src, grey, ColorConversionCodes.BGR2GRAY);
                        break;
                }
                Mat binary = new Mat();
                Cv2.AdaptiveThreshold(grey, binary, 255, AdaptiveThresholdTypes.MeanC, ThresholdTypes.BinaryInv, 15, 10);
                return binary;
            }
        }

        /// <summary>
        /// The straight runs of ink of one direction that are longer than any character stroke:
        /// at least 1/15 of the image and 30 pixels.
        /// </summary>
        private static Mat Lines(Mat binary, bool horizontal)
        {
            int length = Math.Max(30, (horizontal ? binary.Cols : binary.Rows) / 15);
            Mat lines = new Mat();
            using (Mat kernel = Cv2.GetStructuringElement(MorphShapes.Rect, horizontal ? new Size(length, 1) : new Size(1, length)))
            {
                Cv2.MorphologyEx(binary, lines, MorphTypes.Open, kernel);
            }
            return lines;
        }

        /// <summary>
        /// Both directions of rulings, widened by a pixel to take their anti-aliased edges.
        /// </summary>
        private static Mat LineMask(Mat binary)
        {
            Mat mask = new Mat();
            using (Mat horizontal = Lines(binary, true))
            using (Mat vertical = Lines(binary, false))
            using (Mat kernel = Cv2.GetStructuringElement(MorphShapes.Rect, new Size(3, 3)))
            {
                Cv2.BitwiseOr(horizontal, vertical, mask);
                Cv2.Dilate(mask, mask, kernel);
            }
            return mask;
        }

        /// <summary>
        /// Ink count per column (ReduceDimension.Row) or per row (ReduceDimension.Column).
        /// </summary>
        private static int[] Profile(Mat binary, ReduceDimension dimension)
        {
            using (Mat sum = new Mat())
            {
                Cv2.Reduce(binary, sum, dimension, ReduceTypes.Sum, MatType.CV_32S);
                sum.GetArray(out int[] values);
                return values;
            }
        }

        /// <summary>
        /// The [start, end) ranges where the profile is not zero.
        /// </summary>
        private static List<int[]> Runs(int[] profile)
        {
            List<int[]> runs = new List<int[]>();
            for (int i = 0; i < profile.Length; i++)
            {
                if (profile[i] == 0)
                {
                    continue;
                }
                if (runs.Count > 0 && runs[runs.Count - 1][1] == i)
                {
                    runs[runs.Count - 1][1] = i + 1;
                }
                else
                {
                    runs.Add(new[] { i, i + 1 });
                }
            }
            return runs;
        }
    }
}
