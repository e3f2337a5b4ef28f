/*
 * Runs the program's screen-capture modes and its clipboard paste. Each capture method refuses to
 * start while StaticValue.isCatchScreen is set, otherwise it opens a modal DrawArea over the
 * screen, sets it up for one mode and, after the dialog returns OK, reads an image, a rectangle or
 * a list of images from it. State is shared through StaticValue (window handles, theme color, temp
 * path, the selected rectangle, the current tool type and the busy flag) and through the static
 * R_Status. When a capture ends in the "OCR增强" status, the selection is passed to an
 * OCRTransformation form, and its Transformation result becomes the image. Paste() inspects the
 * clipboard and opens a paste window for an image file, a bitmap, a color written as text, or
 * plain text.
 */
using CatchTools.PasteFm;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using static CatchTools.NativeMethod;


namespace CatchTools
{
    //粘贴工具
    //粘贴文本，图片
    //截图工具
    public class RunCatch
    {


        private String temppaste = "";
        /// <summary>
        /// Filled by Catch instead of returning an image when R_Status is "竖排识别增强"; holds the
        /// column images of that capture.
        /// </summary>
        public static List<Image> ResultImages;

        /// <summary>
        /// Has no effect on its own: init() copies it into StaticValue.TempPath, which
        /// ReadImageFile uses for its copies.
        /// </summary>
        public String TempPath {
            get;
            set;
        }
        /// <summary>
        /// Set by Catch from the capture window after an OK result; stays at its last value
        /// otherwise.
        /// </summary>
        public string OCRresult;


        /// <summary>
        /// Read by Catch and OCRCatch to choose a follow-up action after the capture window closes.
        /// </summary>
        public static string R_Status
        {
            get;
            set;            
        }
        public static string Catchstatus
        {
            get;
            set;
        }
        /// <summary>
        /// All three values go into StaticValue statics, so a second instance overwrites what an
        /// earlier one stored.
        /// </summary>
        public RunCatch(Color color, IntPtr intPtr, IntPtr intPtr2)
        {
            StaticValue.MainintPtr = intPtr;
            StaticValue.MainintPtrback = intPtr2;
            StaticValue.ThemeColor = color;

        }

        /// <summary>
        /// Must run after TempPath is set; ReadImageFile joins StaticValue.TempPath directly to the
        /// file name.
        /// </summary>
        public void init()
        {
            StaticValue.TempPath = TempPath;
        }






        /// <summary>
        /// 获取矩形区域
        /// </summary>
        public Rectangle QuickRectCatch(bool getcolor=true)
        {
            // While another capture is active, no window opens and the empty rectangle below is
            // returned.
            if (!StaticValue.isCatchScreen)
            {
                using (DrawArea target = new DrawArea())
                {
                    target.IsShowCross = false;
                    target.IsEdit = false;
                    target.Prepare();
                    target.IsRGB = getcolor;
                    target.isShowZoom = false;
                    target.ActiveTool = DrawToolType.QuickCatch;
                    StaticValue.current_ToolType = DrawToolType.QuickCatch;
                    target.Status = "OCR";//快截
                    Rectangle result = new Rectangle();
                    if (target.ShowDialog() == DialogResult.OK)
                    {
                        StaticValue.isCatchScreen = false;
                        if (target.Status == "OCR")
                        {
                            // The selection is stored in the capture window's client coordinates;
                            // PointToScreen turns it into screen coordinates and writes it back to
                            // the shared StaticValue.Catch_Rectangle, so later readers see the
                            // screen position.
                            StaticValue.Catch_Rectangle.Location = target.PointToScreen(StaticValue.Catch_Rectangle.Location);//矩形位置定位整个屏幕
                            // Only the returned value goes through SizeOffset(1, 1); the shared
                            // rectangle keeps the size it has after the location change.
                            result = StaticValue.Catch_Rectangle.SizeOffset(1, 1);
                        }
                        // If the user switched the window to another status, the empty rectangle
                        // created above is returned.
                        return result;
                    }
                }
            }
            // An all-zero Rectangle means busy or cancelled, so callers can test IsEmpty.
            return new Rectangle();
        }
        public static bool IsTrans { get; set; } = false;

        //快速截图截图
        public Image QuickCatch(bool getcolor = true,bool issearch=false)
        {
            if (!StaticValue.isCatchScreen)
            {
                using (DrawArea target = new DrawArea())
                {

                    // The zoom setting is inverted here: OCRIsZoom true means the magnifier is
                    // shown.
                    var root = VelnoVel.SaveDataInit.JsonRoot();             
                    target.UnshowZoom = !root.Set.OCRIsZoom;                   
                    target.IsShowCross = false;
                    target.IsEdit = false;
                    target.Prepare();
                    target.IsRGB = getcolor;
                    target.ActiveTool = DrawToolType.QuickCatch;
                    StaticValue.current_ToolType = DrawToolType.QuickCatch;
                    target.Status = "OCR";//快截
                    target.IsSearch = issearch;

                    Image result = null;
                    if (target.ShowDialog() == DialogResult.OK)
                    {
                        StaticValue.isCatchScreen = false;
                        // The window starts in "OCR" but the user can switch it to "OCR增强" before
                        // confirming, which sends the selection to the transformation form
                        // instead.
                        if (target.Status == "OCR")
                        {
                            result = target.GetResultImage();
                        }
                        else if (target.Status == "OCR增强")
                        {
                            // The form takes the capture window's location, size and background
                            // screenshot so that the selection lines up on screen.
                            OCRTransformation form = new OCRTransformation();
                            form.Location = target.Location;
                            form.ClientSize = target.ClientSize;
                            form.BackgroundImageEx = target.BackgroundImageEx;
                            Rectangle newrect = StaticValue.Catch_Rectangle.SizeOffset(1, 1);
                            form.initForm(newrect);
                            // Closing the transformation form also closes the capture window
                            // behind it.
                            form.FormClosed += (s, args) =>
                            {
                                target.Close();
                            };
                            if (form.ShowDialog() == DialogResult.OK)
                            {

                                // When shouldDispose comes back true, the transformed bitmap is
                                // returned. When it is false, null is returned and the capture
                                // window is left to the using block.
                                Bitmap bitmap = form.Transformation(out bool shouldDispose);
                                if (shouldDispose)
                                {
                                    result = bitmap;
                                    // The background screenshot is disposed on both branches once
                                    // the transformation is done.
                                    form.BackgroundImageEx.Dispose();
                                    form.Close();
                                }
                                else
                                {
                                    form.BackgroundImageEx.Dispose();
                                    form.Close();
                                    return  null;
                                }
                            }

                        }
                        // If the transformation dialog was cancelled, result is still null here
                        // and null is returned.
                        target.Close();
                        target.Dispose();
                        return result;
                    }
                }
            }
           
            return null;
        }


        //OCR截图
        public Image OCRCatch(bool getcolor = true,bool iscross=false)
        {             
            if (!StaticValue.isCatchScreen)
            {
                using (DrawArea target = new DrawArea())
                {
                    // iscross turns on the cross lines and turns off the zoom in one step.
                    target.IsShowCross = iscross;
                    target.IsEdit = false;
                    target.UnshowZoom = iscross;
                    target.Prepare();
                    target.IsRGB = getcolor;
                    target.ActiveTool = DrawToolType.QuickCatch;
                    StaticValue.current_ToolType = DrawToolType.QuickCatch;//快截

                    // Unlike QuickCatch, this mode starts in "OCR增强", so confirming goes to the
                    // transformation form unless the user switches back to "OCR".
                    target.Status = "OCR增强";
                    // Closing the capture window clears R_Status, so it is read before.
                    string status = R_Status;
                    Image result = null;
                    if (target.ShowDialog() == DialogResult.OK)
                    {
                        StaticValue.isCatchScreen = false;
                        if (target.Status == "OCR")
                        {
                            result = target.GetResultImage();
                        }
                        else if (target.Status == "OCR增强")
                        {
                            OCRTransformation form = new OCRTransformation();
                            form.Location = target.Location;
                            form.ClientSize = target.ClientSize;
                            form.BackgroundImageEx = target.BackgroundImageEx;
                            Rectangle newrect = StaticValue.Catch_Rectangle.SizeOffset(1, 1);
                            form.initForm(newrect);
                            form.FormClosed += (s, eventArgs) =>
                            {
                                target.Close();
                            };
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                Bitmap bitmap = form.Transformation(out bool shouldDispose);
                                if (shouldDispose)
                                {
                                    result = bitmap;
                                    // With the "粘贴图片" status saved above, the transformed bitmap
                                    // is also shown as a pasted window at the form's first vertex.
                                    // The same bitmap object is returned to the caller, so both
                                    // hold it.
                                    if (status == "粘贴图片")
                                    {
                                        Point point = form.vertex[0];
                                        var fmScreenPaste = new FmScreenPaste(bitmap, point,false);
                                        fmScreenPaste.Show();
                                    }
                                    form.BackgroundImageEx.Dispose();
                                    form.Close();                                       
                                }
                                else
                                {
                                    form.BackgroundImageEx.Dispose();
                                    form.Close();
                                    return null;
                                }
                            }

                        }
                        target.Close();
                        target.Dispose();
                        return result;
                    }
                }
            }

            return null;
        }


        #region 普通截屏

        //截屏
        public Image Catch(bool getcolor,out String flag)
        {
            // Stays empty unless the capture window ends in the "上传" status.
            flag = "";
            if (!StaticValue.isCatchScreen)
            {
                
                using (DrawArea target = new DrawArea())
                {
                    var root= VelnoVel.SaveDataInit.JsonRoot();
                    // The cross lines follow the saved setting, and IsEdit is on, unlike the quick
                    // modes, so annotation tools are available.
                    target.IsShowCross = root.Set.CatchIsShowCross;
                    target.IsEdit = true;
                    target.Prepare();
                    target.IsRGB = getcolor;
                    target.ActiveTool = DrawToolType.Catch;
                    StaticValue.current_ToolType = DrawToolType.Catch;//截屏
                    target.Status = "截图";//截屏
                    Image result = null;
                    if (target.ShowDialog() == DialogResult.OK)
                    {
                        // In the "竖排识别增强" status, the column images go to the static ResultImages
                        // and no image is returned; callers must read ResultImages.
                        if (R_Status == "竖排识别增强")
                        {
                            ResultImages = target.GetColumnImages();
                            return null;
                        }
                        OCRresult = target.OCRresult;
                        StaticValue.isCatchScreen = false;
                        result = target.GetResultImage();
                        // Holding Ctrl while confirming returns a copy with a shadow added by
                        // RenderHelper.ImageAddshadow instead of the plain capture.
                        if (target.IsAnyModifierPressed(KeyModifiers.Ctrl))
                        {
                            var temp= result;
                            result = RenderHelper.ImageAddshadow(temp);
                        }


                        if (target.Status == "上传")
                        {
                            flag = "上传";
                        }
                    }
                    // Reached on cancel too, where result is still null.
                    target.Close();
                    target.Dispose();
                    return result;
                }
            }
            return null;
        }

        #endregion

        //十字线快速截图
        public Image QuickCatchCross(bool getcolor = true)
        {
            // Same guard as the other modes, written as an early return.
            if (StaticValue.isCatchScreen)
            {
                return null;
            }
            using (DrawArea target = new DrawArea())
            {
                target.IsShowCross = true;
                target.UnshowZoom = true;
                target.IsEdit = false;
                target.Prepare();
                target.IsRGB = getcolor;
                StaticValue.current_ToolType = DrawToolType.QuickCatch;
                // Starts in "OCR" with the cross shown and zoom hidden; the "OCR增强" branch below
                // behaves as in QuickCatch.
                target.Status = "OCR";//快截

                if (target.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                StaticValue.isCatchScreen = false;
                Image result = null;
                if (target.Status == "OCR")
                {
                    result = target.GetResultImage();
                }
                else if (target.Status == "OCR增强")
                {
                    OCRTransformation form = new OCRTransformation();
                    form.Location = target.Location;
                    form.ClientSize = target.ClientSize;
                    form.BackgroundImageEx = target.BackgroundImageEx;
                    form.initForm(StaticValue.Catch_Rectangle.SizeOffset(1, 1));
                    form.FormClosed += (s, args) => target.Close();
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        Bitmap bitmap = form.Transformation(out bool shouldDispose);
                        // The background is disposed and the form is closed before shouldDispose
                        // is checked, so both outcomes release them the same way.
                        form.BackgroundImageEx.Dispose();
                        form.Close();
                        // A false shouldDispose returns null; the capture window is then left to
                        // the using block.
                        if (!shouldDispose)
                        {
                            return null;
                        }
                        result = bitmap;
                    }
                }
                target.Close();
                target.Dispose();
                return result;
            }
        }






        #region 录制gif动图
        /// <summary>
        /// 动图录制
        /// </summary>
        public void QuickGif()
        {
            if (!StaticValue.isCatchScreen)
            {
                // The tool type is set before the DrawArea is created here, whereas the
                // single-shot modes set it after Prepare.
                StaticValue.current_ToolType = DrawToolType.Catch;//截屏       
                using (DrawArea target = new DrawArea())
                {
                    target.IsShowCross = false;
                    target.IsEdit = false;
                    target.Prepare();
                    target.Status = "录制";
                    // Called after Status is set to "录制"; the recording itself happens inside
                    // DrawArea, and this method returns nothing.
                    target.GifPrepare();
                    if (target.ShowDialog() == DialogResult.OK)
                    {
                        StaticValue.isCatchScreen = false;
                    }
                    target.Close();
                    target.Dispose();
                }
            }
        }
        public String ModeGif { get; set; }
        #endregion


        #region 连续截图

        //截图
        public void MultiCatch()
        {
            if (!StaticValue.isCatchScreen)
            {
                StaticValue.current_ToolType = DrawToolType.MultiCatch;
                using (DrawArea target = new DrawArea())
                {
                    target.IsEdit = true;
                    // IsMulti lets the window take several selections in one session; the images
                    // stay inside DrawArea and are not returned.
                    target.IsMulti = true;
                    target.Prepare();
                    target.Status = "截图";

                    if (target.ShowDialog() == DialogResult.OK)
                    {
                        StaticValue.isCatchScreen = false;
                    }
                    target.Close();
                    target.Dispose();
                }
            }
        }

        public List<Image> MultiCatchImages()
        {
            if (!StaticValue.isCatchScreen)
            {
                StaticValue.current_ToolType = DrawToolType.MultiCatch;
                using (DrawArea target = new DrawArea())
                {
                    target.IsEdit = true;
                    target.IsMulti = true;
                    target.Prepare();
                    target.Status = "截图";

                    if (target.ShowDialog() == DialogResult.OK)
                    {
                        StaticValue.isCatchScreen = false;
                        // Returns before Close; the using block still disposes the window.
                        return target.GetImages();

                    }
                    target.Close();
                    target.Dispose();
                }
            }
 
            // null means a capture was already active or the dialog was cancelled, not an empty
            // selection.
            return null;
        }

        /// <summary>
        /// Same as MultiCatchImages, but each drag marks a column, and the column images are returned.
        /// </summary>
        public List<Image> ColumnImages()
        {
            if (!StaticValue.isCatchScreen)
            {
                // The Column tool type makes each drag mark a column, which GetColumnImages turns
                // into one image per column.
                StaticValue.current_ToolType = DrawToolType.Column;
                using (DrawArea target = new DrawArea())
                {
                    target.IsEdit = true;
                    target.IsMulti = true;
                    // The columns draw only while the column tool is selected, and loading clears it.
                    target.Load += (sender, e) => target.DrawColumn.Selected = true;
                    target.Prepare();
                    target.Status = "截图";

                    if (target.ShowDialog() == DialogResult.OK)
                    {
                        StaticValue.isCatchScreen = false;
                        return target.GetColumnImages();

                    }
                    target.Close();
                    target.Dispose();
                }
            }

            return null;
        }


        #endregion

        #region RGB 颜色处理

        /// <summary>
        /// Accepts "r,g,b" (a full-width comma also counts) or "#RRGGBB" / "#AARRGGBB". Example:
        /// "255，0，128" becomes "255,0,128", splits into three parts and gives Color(255, 0, 128).
        /// "#1A2B3C" becomes "1A2B3C" and gives Color(26, 43, 60). Returns false with black for
        /// anything else.
        /// </summary>
        public bool RGB(string str,out Color color)
        {
            int red; int greed; int blue;
            string str1;
            // Empty or null text is reported as not a color; color still gets a value because it
            // is an out parameter.
            if (str == "" || str == null)
            {
                color = Color.FromArgb(0, 0, 0);
                return false;
            }
            else
            {
                 // str1 is kept with its '#' only for the prefix check below, while str loses the
                 // '#' before parsing.
                 str1 = str.Trim();
               str=str.Replace("，", ",").Replace("#","");
                color = Color.FromArgb(0, 0, 0);
                 
                string[] Colors = str.Split(new char[] { ',' });
                // Convert.ToInt32 accepts spaces around each part, so "26 , 43 , 60" as produced
                // by GetInfoText_color parses back. A part outside 0–255 makes FromArgb throw; the
                // empty catch then falls through to return false.
                if (Colors.Length == 3)
                {
                    try
                    {
                        red = Convert.ToInt32(Colors[0]);
                        greed = Convert.ToInt32(Colors[1]);
                        blue = Convert.ToInt32(Colors[2]);
                        color = Color.FromArgb(red, greed, blue);
                        return true;
                    }
                    catch
                    {
                    }
                }
                else
                {
                    try
                    {
                        // The '#' is required, so bare six hex digits such as "1A2B3C" are not
                        // taken as a color.
                        if (str.Length == 6 && str1.Substring(0,1)=="#")
                        {
                            red = int.Parse(str.Substring(0, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                            greed = int.Parse(str.Substring(2, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                            blue = int.Parse(str.Substring(4, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                            color = Color.FromArgb(red, greed, blue);
                            return true;
                        }else if (str.Length==8 && str1.Substring(0, 1)=="#")
                        {
                            // In the 8-digit form, the first pair is alpha, so "#801A2B3C" gives
                            // alpha 128 and the same RGB as "#1A2B3C".
                            int alpha = int.Parse(str.Substring(0, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                            red = int.Parse(str.Substring(2, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                            greed = int.Parse(str.Substring(4, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                            blue = int.Parse(str.Substring(6, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                            color = Color.FromArgb(alpha,red, greed, blue);
                            return true;
                        }
                    }
                    catch
                    {
                        return false;
                    }
                }

                return false;
            }
        }


        //颜色面板自定义
        public static Bitmap CreatColorPanel(Color color)
        {

            // The panel is 150 by 60 before DPIValue scaling: a white background, a strip of the
            // color along the top, then an RGB row and a HEX row in black.
            Bitmap image = new Bitmap(150.DPIValue(), 60.DPIValue());
            using (Graphics g = Graphics.FromImage(image))
            {
                using (SolidBrush brush = new SolidBrush(System.Drawing.Color.White))
                {
                    using (SolidBrush brush1 = new SolidBrush(color))
                    {
                        StringFormat sf = new StringFormat();
                        sf.LineAlignment = StringAlignment.Center;
                        sf.Alignment = StringAlignment.Near;
                        Font font = new Font("微软雅黑", 9, FontStyle.Regular);
                        Rectangle rect = new Rectangle(0, 0, image.Width, image.Height);
                        rect.SizeOffset(2, 2);
                        rect.Offset(-1, -1);
                        g.FillRectangle(brush, new Rectangle(-1, -1, rect.Width + 2, rect.Height + 2));
                        // The color strip is one sixth of the height: with rect.Height of 60, it
                        // is 10 pixels, starting at -1 so no white line shows above it.
                        Rectangle rect1 = new Rectangle(-1, -1, rect.Width + 2, rect.Height / 6);
                        g.FillRectangle(brush1, rect1);
                        // With rect.Height of 60, the RGB row spans y 15 to 35 and the HEX row
                        // below spans y 35 to 55, each vertically centred in its band.
                        Rectangle rect2 = new Rectangle(0, rect.Height / 4, rect.Width, rect.Height / 3);
                        g.DrawString("  RGB:   " + GetInfoText_color(color), font, new SolidBrush(Color.Black), rect2, sf);
                        Rectangle rect3 = new Rectangle(0, rect.Height / 3 + rect.Height / 4, rect.Width, rect.Height / 3);
                        g.DrawString("  HEX:   " + GetInfoText_HEXcolor(color), font, new SolidBrush(Color.Black), rect3, sf);
                    }
                }
            }
            return image;
        }
        //显示HEX颜色值
        public static string GetInfoText_HEXcolor(Color currentColor)
        {
            return "#" + ColorToHex(currentColor).ToUpper();
        }

        public static string ColorToHex(Color color)
        {
            // Each channel becomes two uppercase hex digits and alpha is dropped: Color(26, 43,
            // 60) gives "1A2B3C".
            return string.Format("{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }

        //显示颜色值
        public static string GetInfoText_color(Color currentColor)
        {
            // Produces "26 , 43 , 60" for Color(26, 43, 60), a form RGB() reads back.
            return currentColor.R.ToString() + " , " + currentColor.G.ToString() + " , " + currentColor.B.ToString();
        }
        #endregion

        #region 粘贴板部分
        /// <summary>
        /// The loaded image keeps its file open while it lives (read through a stream, as libgdiplus
        /// does not map "\\" paths). Loading a copy leaves the user's file free. TempPath is joined
        /// directly, so it must end with a separator. Each copy has its own name, even within the same
        /// second.
        /// </summary>
        public static Image ReadImageFile(String path)
        {
            string extension = System.IO.Path.GetExtension(path);
            // The copy name is a second-resolution timestamp plus a dash-free GUID, with the
            // original extension kept so the format is recognised.
            string tempfile = StaticValue.TempPath+ System.DateTime.Now.ToString("yyyyMMddHHmmss")+ Guid.NewGuid().ToString("N")+ extension;
            File.Copy(path, tempfile, true);
            Image sourceImage1 = System.Drawing.Image.FromStream(File.OpenRead(tempfile));

            return sourceImage1;

        }

        //计算传入的图片的编码
        public static String ImageCompareString(Image firstImage)
        {
            // Encodes the image as PNG and returns it as Base64, so two images give equal strings
            // only when their PNG bytes match.
            MemoryStream ms = new MemoryStream();
            firstImage.Save(ms, ImageFormat.Png);
            return Convert.ToBase64String(ms.ToArray());
        }

        public void Paste()
        {
            string Paste_Text = "";
            IDataObject iData;
            try
            {
                iData = Clipboard.GetDataObject();
            }
            catch (Exception) when (!IsWindows)
            {
                // Mono reads every format it knows from another program and fails on answers it can't
                // convert: xclip answers all, so its image fails as text, and its text too once this
                // program has copied something itself.
                return;
            }
            // Mono: an empty clipboard has no data object; another program's copied files come only
            // as their file:// lines (text/uri-list) in the text.
            if (iData == null) return;
            // A missing file-drop list is replaced with an empty collection so the checks below
            // need no null test.
            System.Collections.Specialized.StringCollection Coll = Clipboard.GetFileDropList() ?? new System.Collections.Specialized.StringCollection();
            if (!IsWindows && iData.GetData(DataFormats.UnicodeText) is string uris && uris.StartsWith("file://")
                && Uri.TryCreate(uris.Split('\r', '\n')[0], UriKind.Absolute, out Uri uri))
                Coll.Add(uri.LocalPath);
            if (Coll.Count > 0)
            {
                // Only the first file is considered, and its lowercased extension is tested by
                // substring, so ".png", ".jpg", ".jpeg", ".bmp" and ".gif" all match.
                string type = System.IO.Path.GetExtension(Coll[0].ToLower());
                if ((type.Contains("png")) || (type.Contains("jpeg")) || (type.Contains("jpg")) || (type.Contains("bmp")) || (type.Contains("gif")))
                {
                    try
                    {
                        // A file that fails to load is ignored silently, and the method still
                        // returns, so an image file never falls through to the bitmap or text
                        // checks.
                        Image bitmap1 = ReadImageFile(Coll[0]);
                        FmScreenPaste fmScreenPaste = new FmScreenPaste(bitmap1);
                        fmScreenPaste.Show();
                    }
                    catch
                    {

                    }

                    return;
                }


            }
            // Files without an image extension fall through to here, where a bitmap on the
            // clipboard takes priority over text.
            if (iData.GetDataPresent(DataFormats.Bitmap))
            {
                Bitmap bitmap = (Bitmap)iData.GetData(DataFormats.Bitmap);
                FmScreenPaste fmScreenPaste = new FmScreenPaste(bitmap);
                fmScreenPaste.Show();
            }
            else if (iData.GetDataPresent(DataFormats.Text))
            {
                // The check is for DataFormats.Text, but the value is read as UnicodeText.
                Paste_Text = (string)iData.GetData(DataFormats.UnicodeText);//复制板text                                                                     
                // Text that parses as a color opens a color panel rather than a text window;
                // ColorValue is filled first with the color and both of its text forms.
                if (RGB(Paste_Text, out Color color))
                {
                    ColorValue.color = color;
                    ColorValue.colorRgb = GetInfoText_color(color);
                    ColorValue.colorHex = GetInfoText_HEXcolor(color);
                    FmPastColor fmPastColor = new FmPastColor(CreatColorPanel(color));
                    fmPastColor.Show();

                }
                else
                {
                    // Empty text opens nothing.
                    if (Paste_Text != String.Empty)
                    {
                        FmPasteString fmPasteString = new FmPasteString();
                        fmPasteString.SendTxt(Paste_Text);                       
                        fmPasteString.Show();
                    }
                }
            }

        }
        #endregion
    }
    /// <summary>
    /// Holds the last-used drawing settings: color, dot and outline flags, font size and style, pen
    /// width, double-ended arrow flag and the active tool.
    /// </summary>
    public class Status
    {
        public Color LastUsedColor { get; set; }
        public bool LastIsDot { get; set; }
        public bool LastIsOutline { get; set; }
        public float LastFontSize { get; set; }
        public string LastFontstyle { get; set; }

        public int LastUsedPenWidth { get; set; }
        /// <summary>
        /// 是否两头箭头
        /// </summary>
        public bool LastIsArrowBoth { get; set; }

        public DrawToolType ActiveTools { get; set; }
    }


}
