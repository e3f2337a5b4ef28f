using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CatchTools
{
    public static class msghelp
    {
        public static void msg(this object imagearr)
        {
            MessageBox.Show($"{imagearr}", "提醒");
        }

        public static int toint(this object imagearr)
        {
            // A null argument gives 0. A non-numeric string throws, and so does a value outside
            // the int range.
            return Convert.ToInt32(imagearr);
        }

        public static string replaceline(this string imagearr)
        {
            // Removes every CR and LF, including those inside the text, so lines are joined with
            // no separator.
            return imagearr.Replace("\r", "").Replace("\n", "");
        }

        public static void str(this object imagearr)
        {
            imagearr.ToString();
        }

        public static void pasteToImage(this Bitmap imagearr)
        {
            ClipboardService.ClipSetImage(imagearr, true);
        }

        /// <summary>
        ///     复制为了避免 锁定问题
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Image ReadImageFile(string path)
        {
            var t = Path.GetExtension(path);
            // The image is read from a copy so Image.FromFile locks that copy rather than the
            // source file. TempPath must end with a path separator. Each call uses its own
            // name, even within the same second.
            var newfile = StaticValue.TempPath + DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N") + t;
            File.Copy(path, newfile, true);
            return Image.FromFile(newfile);
        }

        public static void pasteToImage(this string imagearr)
        {
            var image = ReadImageFile(imagearr);
            ClipboardService.ClipSetImage(image, true);
        }
    }
}
