/*
 * Adds image adjustment actions to the capture form: each crops the captured rectangle from the
 * background image, processes it with OpenCV and pastes or shows the result. BrightnessContrast
 * combines optional table-line removal, greyscale conversion and a linear brightness/contrast map;
 * it stores the slider values and line-removal state in the JSON settings. The button's own text
 * serves as that line-removal state.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Text;
using FontFamily = System.Drawing.FontFamily;
using Rectangle = System.Drawing.Rectangle;
using RectangleF = System.Drawing.RectangleF;
using Size = System.Drawing.Size;
using Point = System.Drawing.Point;
using Image = System.Drawing.Image;
using System.Xml.Serialization;
using VelnoVel;
using OpenCvSharp.Extensions;
using OpenCvSharp;

namespace CatchTools
{
    public partial class DrawArea : System.Windows.Forms.Form
    {
        #region 显示窗口
   
        private void listButton5_Click(object sender, EventArgs e)
        {
            Rectangle R = StaticValue.Catch_Rectangle;
            Bitmap old = this.BackgroundImageEx;
            Bitmap b = this.GetRect(old, R);
            // Greyscale copy with fixed settings: brightness 100 maps to no shift and contrast 120
            // to +20, then the result is pasted.
            Mat src = BitmapConverter.ToMat(b);
            Mat SrcGreyMat = new Mat();
            Cv2.CvtColor(src, SrcGreyMat, ColorConversionCodes.RGB2GRAY, 0);
            //增加对比度
            updateBrightnessContrast(SrcGreyMat, SrcGreyMat, 100, 120);
            Bitmap ShowBittmap= BitmapConverter.ToBitmap(SrcGreyMat);
            msghelp.pasteToImage(ShowBittmap);
        }
        #endregion



        /// <summary>
        /// Slider values are centred on 100 and turned into a linear map out = a*in + b. For
        /// example, contrast 120 gives c=20, delta=25.4, a=255/204.2≈1.249 and b≈-31.7, so input
        /// 25.4 becomes 0 and 229.6 becomes 255, which stretches mid-tones.
        /// </summary>
        private static void updateBrightnessContrast(Mat src, Mat modifiedSrc, int brightness, int contrast)
        {
            //以100为基准调整后，将100值还原为0，正负表示增减
            brightness = brightness - 100;
            contrast = contrast - 100;
            //加减操作，若小于0则取0，若大于255则取255
            /*
             * 对比度增加后，亮的更亮，暗的更暗。加上亮度后，对亮度增补后
             * 处理流程：
             *  1.防止数据溢出
             *  2.判断对比度，将异常格式转为正常格式
             *  3.转换
             */
            double a, b;
            if (contrast > 0)
            {
                double delta = 127f * contrast / 100;
                a = 255f / (255 - delta * 2);
                b = a * (brightness - delta);
            }
            else
            {
                // Here contrast is zero or negative, so delta is zero or more and a is at most
                // about 1; the range is narrowed and shifted up by delta. At c=0, a=256/255 and b
                // equals the brightness offset.
                double delta = -128f * contrast / 100;
                a = (256 - delta * 2) / 255f;
                b = a * brightness + delta;
            }
            // ConvertTo saturates results to the 0..255 range of an 8-bit type.
            src.ConvertTo(modifiedSrc, MatType.CV_8UC3, a, b);
        }
        public void BrightnessContrast()
        {
            // Only runs in the advanced recognition mode.
            if (RunCatch.R_Status != "高级识别")
            {
                return;
            }

            Rectangle R = StaticValue.Catch_Rectangle;

            // The crop is taken from a clone, so the shared background bitmap is not touched.
            Bitmap old = (Bitmap)this.BackgroundImageEx.Clone();

            Bitmap content_area = this.GetRect(old, R);

            Mat src = BitmapConverter.ToMat(content_area);

            Mat SrcGreyMat= new Mat();

            // The text "恢复线条" means lines are currently removed, so the source becomes the output
            // of DrawTableLine.
            if (clearlineBtn.Text=="恢复线条")
            {
                src =  _createTable.DrawTableLine(content_area);
            }

            // With both sliders neutral, greyscale conversion is skipped and the same Mat is
            // passed on, so colour is kept.
            if (this.trackBrightness.Value==100&&this.trackContrast.Value==100)
            {
                SrcGreyMat = src;
            }
            else
            {
                Cv2.CvtColor(src, SrcGreyMat, ColorConversionCodes.RGB2GRAY, 0);
            }

            updateBrightnessContrast(SrcGreyMat, SrcGreyMat, this.trackBrightness.Value, this.trackContrast.Value);
            Bitmap bResult = BitmapConverter.ToBitmap(SrcGreyMat);
            // ShowBitmap receives the processed image, and Refresh repaints so it is displayed.
            ShowBitmap = bResult;

            src.Dispose();
            SrcGreyMat.Dispose();

            this.Refresh();
            var drawContent = SaveDataInit.JsonRoot();
            drawContent.OCRPlus.Brightness = this.trackBrightness.Value;
            drawContent.OCRPlus.Contrast = this.trackContrast.Value;
            SaveDataInit.Write(drawContent);
            saveJson();
        }

        /// <summary>
        /// The image is recomputed only when the slider is released, not on every tick.
        /// </summary>
        private void trackBrightness_MouseUp(object sender, MouseEventArgs e)
        {
            BrightnessContrast();
        }
        private void trackContrast_MouseUp(object sender, MouseEventArgs e)
        {
            BrightnessContrast();
        }

        private void clearlineBtn_Click(object sender, EventArgs e)
        {
            // The button text toggles between the two labels before reprocessing, so
            // BrightnessContrast reads the new state.
            if (this.clearlineBtn.Text == "删除线条")
            {
                this.clearlineBtn.Text = "恢复线条";
            }
            else
            {
                this.clearlineBtn.Text = "删除线条";
            }
            this.BrightnessContrast();
            var drawContent = SaveDataInit.JsonRoot();
            drawContent.OCRPlus.Clear = this.clearlineBtn.Text;
            SaveDataInit.Write(drawContent);
            saveJson();
        }

        private void CopyTran_Click(object sender, EventArgs e)
        {
            // The overlay from DrawBitmap_B_l is drawn onto a clone, and then the region at
            // drawMagic.vertex is transformed, pasted and the form closed.
            Bitmap tarImage = (Bitmap)this.BackgroundImageEx.Clone();

            using (Graphics g = Graphics.FromImage(tarImage))
            {
                this.DrawBitmap_B_l(g);
            }

            Bitmap outImg = OCRMagic.Transformation(out bool state,  StaticValue.drawMagic.vertex, tarImage);
            msghelp.pasteToImage(outImg);
            this.Close();
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
