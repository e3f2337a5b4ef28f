using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace CatchTools
{
    public static class ExtensionMethods
    {
        public static bool IsEvenNumber(int value)
        {
            return value % 2 == 0;
        }

        /// <summary>
        /// The same rectangle, w wider and h higher: a selection drawn from x to x+Width covers
        /// Width+1 pixels, so SizeOffset(1, 1) gives the pixels it shows.
        /// </summary>
        public static Rectangle SizeOffset(this Rectangle rect, int w, int h)
        {
            return new Rectangle(rect.X, rect.Y, rect.Width + w, rect.Height + h);
        }

        /// <summary>
        /// True when the rectangle is big enough to keep: at least 6 pixels in width or in height
        /// (an arrow along one axis has the other side near 0). Negative sizes count as positive.
        /// </summary>
        public static bool IsLimt(this Rectangle rect)
        {
            return !(DrawObject.IsLimt(rect.Left, rect.Right) && DrawObject.IsLimt(rect.Top, rect.Bottom));
        }

        /// <summary>
        /// The same area with a non-negative width and height.
        /// </summary>
        public static Rectangle GetNormalizedRectangle(this Rectangle r)
        {
            return DrawRectangle.GetNormalizedRectangle(r);
        }

        /// <summary>
        /// Saves the image. When GDI+ refuses (the bitmap is still tied to the file or stream it
        /// came from, e.g. saving over that file), it saves a copy instead. The file is opened
        /// through a stream, as libgdiplus does not map "\\" paths.
        /// </summary>
        public static void SafeSave(this Image image, string path, ImageFormat format)
        {
            try
            {
                using (FileStream file = File.Create(path)) image.Save(file, format);
            }
            catch (ExternalException)
            {
                using (Bitmap copy = new Bitmap(image))
                {
                    using (FileStream file = File.Create(path)) copy.Save(file, format);
                }
            }
        }

        /// <summary>
        /// Text with a one-pixel shadow to the lower right, readable on any background.
        /// </summary>
        public static void DrawTextWithShadow(this Graphics g, string text, Point position, Font font, Brush textBrush, Brush shadowBrush)
        {
            g.DrawString(text, font, shadowBrush, position.X + 1, position.Y + 1);
            g.DrawString(text, font, textBrush, position.X, position.Y);
        }

        /// <summary>
        /// Union of the objects' bounding boxes; empty for an empty list.
        /// </summary>
        public static Rectangle GetGroupBoundingBox(this List<DrawObject> objects)
        {
            Rectangle result = Rectangle.Empty;
            foreach (DrawObject drawObject in objects)
            {
                Rectangle box = drawObject.GetBoundingBox();
                result = result.IsEmpty ? box : Rectangle.Union(result, box);
            }
            return result;
        }
    }
}
