/*
 * Puts an image on the Windows clipboard, either as bitmap data alone or as a saved temp file. The
 * file path offers the image both as a file-drop list and as bitmap data. ClipSetImage picks the
 * path, and SetImageWithFile writes into the shared Image_Temppath folder.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;

namespace CatchTools
{
    public static class ClipboardService
    {
        private const int RetryTimes = 5;
        private const int RetryDelay = 400;

        /// <summary>
        /// Throws ArgumentNullException for a null image before either path runs.
        /// </summary>
        public static void ClipSetImage(Image image, bool Isfile)
        {
            if (image == null) throw new ArgumentNullException("image");
            if (Isfile)
            {
                SetImageWithFile(image);
            }
            else
            {
                DataObject dataObj = new DataObject();
                dataObj.SetData(DataFormats.Bitmap, image);
                // Passing true keeps the data on the clipboard after the program exits; the call
                // retries up to 5 times, 400 ms apart, while the clipboard is busy.
                Clipboard.SetDataObject(dataObj, true, RetryTimes, RetryDelay);
            }            
        }


        public static void SetImageWithFile(Image image)
        {
            string timestr= DateTime.Now.ToString("yyyyMMddhhmmss");
            string ServicesName=null;
            // Copies the timestamp except slashes, colons and spaces, building the file-name
            // suffix.
            foreach (char a in timestr)
            {
                if (a != '/' && a != ':' && a != ' ')
                    ServicesName += a.ToString();
            }

            ImageMethods.folderisExist(Image_Temppath);

            string[] imageFiles = new string[1];
            string Image_path = Image_Temppath;

            string format = "";
            // JPEG, PNG, BMP and GIF sources keep their encoding (a JPEG gets extension jpg); any
            // other raw format is saved as PNG.
            System.Drawing.Imaging.ImageFormat img_Format = image.RawFormat;
            if (img_Format.Equals(System.Drawing.Imaging.ImageFormat.Jpeg))
            {
                format = "jpg";
            }
            else if (img_Format.Equals(System.Drawing.Imaging.ImageFormat.Png))
            {
                format = "png";
            }
            else if (img_Format.Equals(System.Drawing.Imaging.ImageFormat.Bmp))
            {
                format = "bmp";
            }
            else if (img_Format.Equals(System.Drawing.Imaging.ImageFormat.Gif))
            {
                format = "gif";
            }
            else if (format == "")
            {
                format = "png";
                img_Format = System.Drawing.Imaging.ImageFormat.Png;
            }
            string time_str = Image_path + StaticValue.CatchName+"_"+ServicesName+"." + format;
            using (FileStream file = File.Create(time_str)) image.Save(file, img_Format);
            imageFiles[0] = time_str;
            IDataObject iData = new DataObject();
            iData.SetData(DataFormats.FileDrop, false, imageFiles);//文件
            iData.SetData(DataFormats.Bitmap, true, image);//图片数据
            // Without the copy flag, this data is not kept after the program exits, unlike the
            // bitmap-only path.
            Clipboard.SetDataObject(iData);
        }

        public static string Image_Temppath = Path.GetTempPath() + "velnovel\\";


    }
    
}
