/*
 * Manages the capture form's interactive features. It places an external screen recorder over the
 * selected area, and handles the annotation toolbar's colour, pen-width and line-style buttons. It
 * saves or returns the drawing, and runs OCR helpers that fill the drawing with column rectangles,
 * table lines or a perspective-corrected region. Toolbar choices are stored in the static
 * last-used fields on DrawObject, and Not_Selected copies them back into the form's IsDot,
 * IsOutLine and IsArrowBoth flags. The auto-draw helpers share one order: remove existing objects
 * with an undoable delete, let DrawBitmap_B_l draw onto a clone of BackgroundImageEx, crop the
 * target rectangle, analyse it, then add objects translated back to form coordinates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using static CatchTools.NativeMethod;

namespace CatchTools
{
    public partial class DrawArea
    {
        #region 滚动图
        /// <summary>
        /// Runs the recorder only if its executable exists under ModulesPath. In that case its
        /// window is positioned over the capture area and this form closes; otherwise only a
        /// message box appears and the form stays open.
        /// </summary>
        public void StartLicecap()
        {
            // The recorder is placed in screen coordinates. Only this copy is moved, so the shared
            // Catch_Rectangle stays in form coordinates for a retry and the other tools.
            // The same SizeOffset(1, 1) is used by GetImages and SaveMultiFile, so the recorder
            // frames the same area that would be saved.
            Rectangle rectangle = new Rectangle(this.PointToScreen(StaticValue.Catch_Rectangle.Location), StaticValue.Catch_Rectangle.Size).SizeOffset(1, 1);
            StaticValue.GifName = "licecap.exe";
            if (!IsHasFile(StaticValue.GifName)) { MessageBox.Show("未在软件目录Modules文件夹下，\r\n发现licecap.exe文件！", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly); }
            else
            {
                OpenAndSetWindow(StaticValue.ModulesPath + StaticValue.GifName, rectangle);
                this.Close();
            }
        }
        /// <summary>
        /// Checks only the concatenation ModulesPath + name, so ModulesPath must already end with a
        /// path separator for the test to look inside that folder.
        /// </summary>
        public bool IsHasFile(string name)
        {
            if (System.IO.File.Exists(StaticValue.ModulesPath + name)) { return true; }
            else { return false; }
        }
        /// <summary>
        /// 获取进程中窗口子类
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="lParam"></param>
        /// <returns></returns>
        private bool EnumWindowsMethod(IntPtr hWnd, IntPtr lParam)
        {
            // EnumChildWindows calls this once per child window, and each call overwrites
            // Prectangle, so afterwards it holds the client rectangle of the last child visited.
            // Returning true keeps the enumeration going. If the window has no children,
            // Prectangle keeps whatever value it held before.
            Prectangle = AutoSelectApi.GetClientRect(hWnd);
            return true;
        }
        /// <summary>
        /// 打开/指定窗口
        /// </summary>
        /// <param name="fileName"></param>
        private void OpenAndSetWindow(string fileName, Rectangle rectangle)
        {
            // These hold the space the recorder window has around its child area: the left and top
            // offsets, plus the total extra width and height.
            int leftadd = 0;
            int rightadd = 0;
            int topadd = 0;
            int bottomadd = 0;
            IntPtr ptrHandler = IntPtr.Zero;
            // Reuses a recorder that is already running: the first process whose name matches
            // case-insensitively supplies the window handle, and the loop stops there.
            Process[] processes = Process.GetProcesses();
            foreach (Process process in processes)
            {
                if (process.ProcessName.Equals("licecap", StringComparison.OrdinalIgnoreCase))
                {
                    ptrHandler = process.MainWindowHandle;
                    break;
                }
            }
            // A new process is started only when no running copy was found. WaitForInputIdle
            // blocks until the new process is waiting for input, before MainWindowHandle is read.
            if (ptrHandler == IntPtr.Zero)
            {
                Process p = new Process();
                p.StartInfo.FileName = fileName;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                p.Start();
                p.WaitForInputIdle();
                ptrHandler = p.MainWindowHandle;
            }
            EnumWindowsProc childProc = new EnumWindowsProc(EnumWindowsMethod);
            EnumChildWindows(ptrHandler, childProc, IntPtr.Zero);
            Rectangle cp = AutoSelectApi.GetWindowRect(ptrHandler);
            // Example: window at (100,100) sized 400x300, with child at (108,130) sized 384x262,
            // gives leftadd 8, topadd 30, rightadd 16 and bottomadd 38. A target of
            // (500,400,200,100) then becomes (492,370,216,138), which puts the child back at
            // (500,400) with size 200x100.
            topadd = Prectangle.Y - cp.Y;
            bottomadd = cp.Height - Prectangle.Height;
            leftadd = Prectangle.X - cp.X;
            rightadd = cp.Width - Prectangle.Width;
            rectangle = new Rectangle(rectangle.X-leftadd, rectangle.Y-topadd, rectangle.Width+rightadd, rectangle.Height+bottomadd);
            // The window is moved to the grown rectangle so its child area covers the target, and
            // then it is brought to the foreground.
            MoveWindow(ptrHandler, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height, true);
            SetForegroundWindow(ptrHandler);
            return;
        }
        #endregion
        #region 绘图按钮

        /// <summary>
        /// Shows a colour button as selected. All swatches are first redrawn unselected, then the
        /// pressed control is painted checked in DrawObject.LastUsedColor, whatever colour that
        /// swatch normally shows.
        /// </summary>
        private void Rectangle_Selected(PictureBox sender)
        {
            var pp = sender;
            InitImageEditRectangle();
            pp.Image = ImageHelp.EditRectangle(DrawObject.LastUsedColor, true);
        }
        /// <summary>
        /// Same pattern for the width buttons: all three are reset to grey, then the pressed one is
        /// drawn in the check colour at DrawObject.LastUsedPenWidth.
        /// </summary>
        private void Ellipse_Selected(PictureBox sender)
        {
            var pp = sender;
            Color c = CustomColor.CheckColor;
            InitImageEditEllipse();
            pp.Image = ImageHelp.EditEllipse(c, DrawObject.LastUsedPenWidth);
        }
        /// <summary>
        /// 未选中对象
        /// </summary>
        /// <param name="drawObject"></param>
        private void Not_Selected(DrawObject drawObject)
        {
            // Rebuilds the style toggle icons in the unchecked colour from the static last-used
            // settings. It also copies those settings into IsDot, IsOutLine and IsArrowBoth, so
            // the next toggle in Tools_MouseDown flips the stored state.
            Color c = CustomColor.UnCheckColor;

            RectangleDot.Image = ImageHelp.CreateRectangle(c, true, DrawObject.LastIsDot);
            IsDot = DrawObject.LastIsDot;

            LineDot.Image = ImageHelp.CreateLine(c, true, DrawObject.LastIsDot);

            EllipseDot.Image = ImageHelp.CreateEllipse(c, true, DrawObject.LastIsDot);

            TextDot.Image = ImageHelp.CreateTextDot(DrawObject.LastIsOutline);
            IsOutLine = DrawObject.LastIsOutline;

            ArrowBoth.Image = ImageHelp.CreateArrowBoth(DrawObject.LastIsArrowBoth);
            IsArrowBoth = DrawObject.LastIsArrowBoth;

            // Picks which toolbar sub-controls are visible for the object's tool type; each branch
            // hides what does not apply, then shows what does. Mosaic and Gaus only hide ToolsBtn
            // and leave the child controls as they were. A type with no case here changes no
            // visibility at all.
            switch (drawObject.NoteType)
            {
                case DrawToolType.Rectangle:
                    {
                        this.upDownButtonEx.Visible = false;
                        this.fontstyleButton.Visible = false;
                        this.fontsizeButton.Visible = false;
                        LineDot.Visible = false;
                        TextDot.Visible = false;
                        EllipseDot.Visible = false;
                        ArrowBoth.Visible = false;

                        Ellipse1.Visible = true;
                        Ellipse2.Visible = true;
                        Ellipse3.Visible = true;
                        RectangleDot.Visible = true;
                        ToolsBtn.Visible = true;
                    }
                    break;
                case DrawToolType.Line:
                    {
                        this.upDownButtonEx.Visible = false;
                        this.fontstyleButton.Visible = false;
                        this.fontsizeButton.Visible = false;
                        TextDot.Visible = false;
                        ArrowBoth.Visible = false;
                        RectangleDot.Visible = false;
                        EllipseDot.Visible = false;

                        Ellipse1.Visible = true;
                        Ellipse2.Visible = true;
                        Ellipse3.Visible = true;
                        LineDot.Visible = true;
                        ToolsBtn.Visible = true;
                    }
                    break;
                // Polygon shows the width buttons but no line-style toggle, unlike Rectangle, Line
                // and Ellipse, which each show their own dot toggle.
                case DrawToolType.Polygon:
                    {
                        this.upDownButtonEx.Visible = false;
                        this.fontstyleButton.Visible = false;
                        this.fontsizeButton.Visible = false;
                        TextDot.Visible = false;
                        ArrowBoth.Visible = false;
                        RectangleDot.Visible = false;
                        EllipseDot.Visible = false;

                        Ellipse1.Visible = true;
                        Ellipse2.Visible = true;
                        Ellipse3.Visible = true;
                        LineDot.Visible = false;
                        ToolsBtn.Visible = true;
                    }
                    break;
                case DrawToolType.Ellipse:
                    {
                        this.upDownButtonEx.Visible = false;
                        this.fontstyleButton.Visible = false;
                        this.fontsizeButton.Visible = false;
                        LineDot.Visible = false;
                        TextDot.Visible = false;
                        ArrowBoth.Visible = false;
                        RectangleDot.Visible = false;

                        Ellipse1.Visible = true;
                        Ellipse2.Visible = true;
                        Ellipse3.Visible = true;
                        EllipseDot.Visible = true;
                        ToolsBtn.Visible = true;
                    }
                    break;
                case DrawToolType.Arrow:
                    {
                        this.upDownButtonEx.Visible = false;
                        this.fontstyleButton.Visible = false;
                        this.fontsizeButton.Visible = false;
                        LineDot.Visible = false;
                        TextDot.Visible = false;
                        RectangleDot.Visible = false;
                        EllipseDot.Visible = false;

                        Ellipse1.Visible = true;
                        Ellipse2.Visible = true;
                        Ellipse3.Visible = true;
                        ArrowBoth.Visible = true;
                        ToolsBtn.Visible = true;
                    }
                    break;
                // Highlight keeps ToolsBtn but hides the width buttons and every style toggle.
                case DrawToolType.Highlight:
                    {
                        this.upDownButtonEx.Visible = false;
                        this.fontstyleButton.Visible = false;
                        this.fontsizeButton.Visible = false;
                        LineDot.Visible = false;
                        TextDot.Visible = false;
                        ArrowBoth.Visible = false;
                        RectangleDot.Visible = false;
                        EllipseDot.Visible = false;

                        Ellipse1.Visible = false;
                        Ellipse2.Visible = false;
                        Ellipse3.Visible = false;
                        ToolsBtn.Visible = true;
                    }
                    break;
                // Step swaps the width buttons for upDownButtonEx. Text, below, shows the font
                // style and size buttons and the outline toggle instead.
                case DrawToolType.Step:
                    {

                        this.fontstyleButton.Visible = false;
                        this.fontsizeButton.Visible = false;
                        LineDot.Visible = false;
                        TextDot.Visible = false;
                        ArrowBoth.Visible = false;
                        RectangleDot.Visible = false;
                        EllipseDot.Visible = false;
                        Ellipse1.Visible = false;
                        Ellipse2.Visible = false;
                        Ellipse3.Visible = false;
                        this.upDownButtonEx.Visible = true;
                        ToolsBtn.Visible = true;
                    }
                    break;
                case DrawToolType.Text:
                    {
                        this.upDownButtonEx.Visible = false;
                        this.fontstyleButton.Visible = true;
                        this.fontsizeButton.Visible = true;
                        LineDot.Visible = false;
                        ArrowBoth.Visible = false;
                        RectangleDot.Visible = false;
                        EllipseDot.Visible = false;
                        Ellipse1.Visible = false;
                        Ellipse2.Visible = false;
                        Ellipse3.Visible = false;
                        TextDot.Visible = true;
                        ToolsBtn.Visible = true;
                    }
                    break;
                case DrawToolType.Mosaic:
                    ToolsBtn.Visible = false;
                    break;
                case DrawToolType.Gaus:
                    ToolsBtn.Visible = false;
                    break;
            }
        }
        /// <summary>
        /// 选中按下对象
        /// </summary>
        /// <param name="sender">被按下的工具按钮</param>
        /// <param name="e"></param>
        private void Tools_MouseDown(object sender, MouseEventArgs e)
        {
            // A selected Highlight object is flagged IsChangeColor before the pressed button is
            // handled.
            DrawObject draw = GetSelected(this);
            if (draw != null && draw.NoteType == DrawToolType.Highlight) { draw.IsChangeColor = true; }
            Color c = CustomColor.CheckColor;
            var pp = sender as PictureBox;
            // The sender's Name picks the action. Three switches run in turn, but the names in
            // them do not overlap, so one press changes a width, a colour or a single toggle.
            switch (pp.Name)
            {
                // Each width button first resets the other width icons to grey, so only one shows
                // as checked. It then stores its width, e.g. Ellipse2 sets LastUsedPenWidth to 2
                // for objects drawn afterwards.
                case "Ellipse1":
                    InitImageEditEllipse();
                    pp.Image = ImageHelp.EditEllipse(c, 1);
                    DrawObject.LastUsedPenWidth = 1;
                    break;

                case "Ellipse2":
                    InitImageEditEllipse();
                    pp.Image = ImageHelp.EditEllipse(c, 2);
                    DrawObject.LastUsedPenWidth = 2;
                    break;

                case "Ellipse3":
                    InitImageEditEllipse();
                    pp.Image = ImageHelp.EditEllipse(c, 3);
                    DrawObject.LastUsedPenWidth = 3;
                    break;
            }
            var p = sender as PictureBox;
            switch (p.Name)
            {
                // Each swatch resets all swatches, marks itself and stores its CustomColor value
                // as LastUsedColor. RectangleCus stores CustomColor.Custom as it is.
                case "Rectangle1":
                    InitImageEditRectangle();
                    p.Image = ImageHelp.EditRectangle(CustomColor.red, true);
                    DrawObject.LastUsedColor = CustomColor.red;
                    break;

                case "Rectangle2":
                    InitImageEditRectangle();
                    p.Image = ImageHelp.EditRectangle(CustomColor.yellow, true);
                    DrawObject.LastUsedColor = CustomColor.yellow;
                    break;

                case "Rectangle3":
                    InitImageEditRectangle();
                    p.Image = ImageHelp.EditRectangle(CustomColor.blue, true);
                    DrawObject.LastUsedColor = CustomColor.blue;
                    break;

                case "Rectangle4":
                    InitImageEditRectangle();
                    p.Image = ImageHelp.EditRectangle(CustomColor.Green, true);
                    DrawObject.LastUsedColor = CustomColor.Green;
                    break;

                case "Rectangle5":
                    InitImageEditRectangle();
                    p.Image = ImageHelp.EditRectangle(CustomColor.purple, true);
                    DrawObject.LastUsedColor = CustomColor.purple;
                    break;

                case "Rectangle6":
                    InitImageEditRectangle();
                    p.Image = ImageHelp.EditRectangle(CustomColor.black, true);
                    DrawObject.LastUsedColor = CustomColor.black;
                    break;

                case "RectangleCus":
                    InitImageEditRectangle();
                    p.Image = ImageHelp.EditRectangle(CustomColor.Custom, true);
                    DrawObject.LastUsedColor = CustomColor.Custom;
                    break;
                case "Rectangle7":
                    InitImageEditRectangle();
                    p.Image = ImageHelp.EditRectangle(CustomColor.gray, true);
                    DrawObject.LastUsedColor = CustomColor.gray;
                    break;
            }
            Color IsActive = Color.FromArgb(120, 120, 120);
            var ppp = sender as PictureBox;
            switch (ppp.Name)
            {
                // The rectangle, ellipse and line dot toggles share one IsDot flag, so pressing
                // any of them redraws all three icons and flips the flag. Example: with IsDot
                // false, all three are drawn with true, then IsDot becomes true and is saved as
                // LastIsDot.
                case "RectangleDot":
                    {
                        RectangleDot.Image = ImageHelp.CreateRectangle(IsActive, true, !IsDot);
                        EllipseDot.Image = ImageHelp.CreateEllipse(IsActive, true, !IsDot);
                        LineDot.Image = ImageHelp.CreateLine(IsActive, true, !IsDot);
                        IsDot = !IsDot;
                        DrawObject.LastIsDot = IsDot;
                        break;
                    }

                case "EllipseDot":
                    {
                        RectangleDot.Image = ImageHelp.CreateRectangle(IsActive, true, !IsDot);
                        EllipseDot.Image = ImageHelp.CreateEllipse(IsActive, true, !IsDot);
                        LineDot.Image = ImageHelp.CreateLine(IsActive, true, !IsDot);
                        IsDot = !IsDot;
                        DrawObject.LastIsDot = IsDot;
                        break;
                    }

                case "LineDot":
                    {
                        RectangleDot.Image = ImageHelp.CreateRectangle(IsActive, true, !IsDot);
                        EllipseDot.Image = ImageHelp.CreateEllipse(IsActive, true, !IsDot);
                        LineDot.Image = ImageHelp.CreateLine(IsActive, true, !IsDot);
                        IsDot = !IsDot;
                        DrawObject.LastIsDot = IsDot;
                        break;
                    }

                // The arrow and text toggles each flip their own flag and store it in the matching
                // DrawObject static, so later objects use the new setting.
                case "ArrowBoth":
                    {
                        var pictureBox = ppp;
                        pictureBox.Image = ImageHelp.CreateArrowBoth(!IsArrowBoth);
                        IsArrowBoth = !IsArrowBoth;
                        DrawObject.LastIsArrowBoth = IsArrowBoth;
                        break;
                    }

                case "TextDot":
                    {
                        var pictureBox = ppp;
                        pictureBox.Image = ImageHelp.CreateTextDot(!IsOutLine);
                        IsOutLine = !IsOutLine;
                        DrawObject.LastIsOutline = IsOutLine;
                        break;
                    }
            }
            // The form is repainted only when ShowPropertiesDialog returns true; in that case an
            // object that was selected at the start is marked IsChange.
            if (this.GraphicsList.ShowPropertiesDialog(this))
            {
                DrawObject draw2 = GetSelected(this);
                if (draw2 != null) { draw.IsChange = true; }
                Refresh();
            }
        }
        private void InitImageEditEllipse()
        {
            // Redraws every width button in ToolsBtn as an unselected grey (204,204,204) outline
            // at its own width; controls with other names are left untouched.
            foreach (Control x in ToolsBtn.Controls)
            {
                if (x is PictureBox)
                {
                    var pp = (PictureBox)x;
                    switch (x.Name)
                    {
                        case "Ellipse1":
                            {
                                pp.Image = ImageHelp.EditEllipse(Color.FromArgb(204, 204, 204), 1);
                                break;
                            }

                        case "Ellipse2":
                            {
                                pp.Image = ImageHelp.EditEllipse(Color.FromArgb(204, 204, 204), 2);
                                break;
                            }

                        case "Ellipse3":
                            {
                                pp.Image = ImageHelp.EditEllipse(Color.FromArgb(204, 204, 204), 3);
                                break;
                            }
                    }
                }
            }
        }
        private void InitImageEditRectangle()
        {
            // The grey used by the custom swatch when no custom colour is set.
            Color c = Color.FromArgb(120, 120, 120);
            // Redraws every colour swatch in ToolsBtn unselected. While CustomColor.Custom is
            // Color.Transparent, the custom swatch gets the EditRectangleCus icon in grey;
            // otherwise it is a normal swatch of that colour.
            foreach (Control x in ToolsBtn.Controls)
            {
                if (x is PictureBox)
                {
                    var pp = (PictureBox)x;
                    switch (x.Name)
                    {
                        case "Rectangle1":
                            {
                                pp.Image = ImageHelp.EditRectangle(CustomColor.red, false);
                                break;
                            }

                        case "Rectangle2":
                            {
                                pp.Image = ImageHelp.EditRectangle(CustomColor.yellow, false);
                                break;
                            }

                        case "Rectangle3":
                            {
                                pp.Image = ImageHelp.EditRectangle(CustomColor.blue, false);
                                break;
                            }

                        case "RectangleCus":
                            {
                                if (CustomColor.Custom == Color.Transparent)
                                {
                                    pp.Image = ImageHelp.EditRectangleCus(c, false);
                                }
                                else
                                {
                                    pp.Image = ImageHelp.EditRectangle(CustomColor.Custom, false);
                                }

                                break;
                            }

                        case "Rectangle4":
                            {
                                pp.Image = ImageHelp.EditRectangle(CustomColor.Green, false);
                                break;
                            }

                        case "Rectangle5":
                            {
                                pp.Image = ImageHelp.EditRectangle(CustomColor.purple, false);
                                break;
                            }

                        case "Rectangle6":
                            {
                                pp.Image = ImageHelp.EditRectangle(CustomColor.black, false);
                                break;
                            }

                        case "Rectangle7":
                            {
                                pp.Image = ImageHelp.EditRectangle(CustomColor.gray, false);
                                break;
                            }
                    }
                }
            }
        }
        #endregion
        #region 绘图快捷键保存
        private void DrawArea_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt && e.KeyCode == Keys.S)
            {
                MessageBox.Show("按下了alt + S ");
            }

            if (IsAnyModifierPressed(KeyModifiers.Ctrl))
            {
                MessageBox.Show("ces");
            }
        }
        /// <summary>
        /// 绘图保存退出功能键
        /// </summary>
        private void P2_DrawSave_MouseDown(object sender, MouseEventArgs e)
        {
            // Cancel closes the form. OCR sets DialogResult.OK, which ends a form shown with
            // ShowDialog and gives the caller that result. Save delegates to SaveMultiFile, which
            // closes the form only after writing files.
            var pp = (PictureBox)sender;
            switch (pp.Name)
            {
                case "P2_DrawChanel":
                    this.Close();
                    break;

                case "P2_DrawOCR":
                    DialogResult = DialogResult.OK;
                    break;

                case "P2_DrawSave":
                    {
                        SaveMultiFile();
                        break;
                    }
            }
        }
        /// <summary>
        ///  将绘图区每个对象所在区域从背景中截取为图片
        /// </summary>
        /// <returns></returns>
        public List<Image> GetImages()
        {
            // After unselecting everything, walks GraphicsList from last to first, so the result
            // is in reverse list order. With three objects, element 0 comes from GraphicsList[2].
            // Each rectangle is grown by SizeOffset(1, 1) before GetRect crops BackgroundImageEx.
            List<Image> list = new List<Image>();
            this.GraphicsList.UnselectAll();
            Image image = this.BackgroundImageEx;
            int count = this.GraphicsList.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                Image image2 = GetRect(image, this.GraphicsList[i].Rectangle.SizeOffset(1, 1));
                list.Add(image2);
            }
            return list;
        }
        /// <summary>
        ///  将分隔出来的每一列都导出为图片
        /// </summary>
        /// <returns></returns>
        public List<Image> GetColumnImages()
        {
            // Crops only Column objects, in the order GetColumns sorts them. Each rectangle is
            // used as it is, without the SizeOffset(1, 1) that GetImages adds.
            List<Image> list = new List<Image>();
            this.GraphicsList.UnselectAll();
            Image image = this.BackgroundImageEx;
            List<DrawObject> list2 = GetColumns();
            for (int i = 0; i < list2.Count; i++)
            {
                Image image2 = GetRect(image, list2[i].Rectangle);
                list.Add(image2);
            }
            return list;
        }
        private void SaveMultiFile()
        {
            // The suggested file name is CatchName, an underscore and a timestamp from the current
            // time; each drawn region is then saved as a separate file.
            DateTime currentTime = DateTime.Now;
            string strTime = currentTime.ToString("yyyyMMddhhmmss");
            string strTimeEx = null;
            foreach (char chTime in strTime) if (chTime != '/' && chTime != ':' && chTime != ' ') strTimeEx += chTime.ToString();
            saveFileDialog1.Filter = "png文件|*.png|jpg文件|*.jpg|bmp文件|*.bmp";
            saveFileDialog1.Title = "保存位置";
            saveFileDialog1.FilterIndex = 0;
            saveFileDialog1.FileName = StaticValue.CatchName + "_" + strTimeEx;
            ShowIcon = false;
            CenterForm.CenterChild(this);
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                string fileName = saveFileDialog1.FileName;
                string extension = System.IO.Path.GetExtension(fileName);
                ImageFormat imageFormat = ImageFormat.Png;
                // The image format follows the chosen extension and falls back to PNG for any
                // other extension. The match is case-sensitive, so ".JPG" takes the default
                // branch. If the chosen name has no extension, nothing is saved and the form stays
                // open.
                if (extension != "")
                {
                    switch (extension)
                    {
                        case ".jpg":
                            imageFormat = ImageFormat.Jpeg;
                            break;

                        case ".bmp":
                            imageFormat = ImageFormat.Bmp;
                            break;

                        case ".png":
                            imageFormat = ImageFormat.Png;
                            break;

                        default:
                            imageFormat = ImageFormat.Png;
                            break;
                    }
                    GraphicsList.UnselectAll();
                    Image image = this.BackgroundImageEx;
                    int count = GraphicsList.Count;
                    // Each file gets "_多区域_" and a 1-based index counted from the end of the list.
                    // With three objects, GraphicsList[2] is saved as _1, [1] as _2 and [0] as _3.
                    // Only these numbered files are written, and with an empty list none are
                    // written before the form closes.
                    for (int i = count - 1; i >= 0; i--)
                    {
                        Image image2 = GetRect(image, GraphicsList[i].Rectangle.SizeOffset(1, 1));
                        string directoryName = System.IO.Path.GetDirectoryName(saveFileDialog1.FileName) + "\\";
                        string fileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(saveFileDialog1.FileName);
                        string extension2 = System.IO.Path.GetExtension(saveFileDialog1.FileName);
                        string filename = directoryName + fileNameWithoutExtension + "_" + "多区域" + "_" + (count - i) + extension2;
                        image2.SafeSave(filename, imageFormat);
                    }
                    Close();
                }
            }
        }
        private void DrawArea_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A status of "竖排识别增强", set by listButton6, survives closing; any other status is
            // cleared.
            if (RunCatch.R_Status != "竖排识别增强") { RunCatch.R_Status = ""; }
            // Sends the main window message 0x0312 with 702; DrawArea_Shown sends the same message
            // with 701 when the form appears.
            SendMessage(StaticValue.MainintPtr, 0x0312, 702);
            // Clears the capture flag and the hooks so that no capture state outlives the form.
            StaticValue.isCatchScreen = false;
            HookAPI.Hook_Clear();
        }
        #endregion


        private void listButton1_Click(object sender, EventArgs e)
        {
            // Each OCR mode button stores its mode string in OCRresult and returns
            // DialogResult.OK; the caller reads OCRresult to choose the mode.
            OCRresult = "文本识别";
            this.DialogResult = DialogResult.OK;

        }

        private void listButton2_Click(object sender, EventArgs e)
        {
            OCRresult = "表格识别";
            this.DialogResult = DialogResult.OK;
        }

       

        private void ListButton5_Click_1(object sender, EventArgs e)
        {
            OCRresult = "竖排识别";
            this.DialogResult = DialogResult.OK;
        }

        private void listButton3_Click(object sender, EventArgs e)
        {
            OCRresult = "公式识别";
            this.DialogResult = DialogResult.OK;
        }

        private void listButton4_Click(object sender, EventArgs e)
        {
            OCRresult = "条码识别";
            this.DialogResult = DialogResult.OK;
        }

        private void ShowCross_MouseDown(object sender, MouseEventArgs e)
        {
            // Turns on TempshowZoom and shows the cross icon as active; Refresh repaints the form
            // with the new setting.
            TempshowZoom = true;
            ShowCross.Image = ImageHelp.EditCross(true);
            Refresh();
        }
        private void DrawArea_Shown(object sender, EventArgs e)
        {
            SendMessage(StaticValue.MainintPtr, 0x0312, 701);
            // In the "高级识别" mode, the saved brightness, contrast and column direction are loaded
            // into the controls. The saved values must lie within each trackbar's Minimum–Maximum
            // range, because TrackBar.Value throws ArgumentOutOfRangeException otherwise.
            if (RunCatch.R_Status == "高级识别")
            {
                VelnoVel.SaveStatus.Root oCRStatus = VelnoVel.SaveDataInit.JsonRoot();
                trackBrightness.Value = oCRStatus.OCRPlus.Brightness;
                trackContrast.Value = oCRStatus.OCRPlus.Contrast;
                ColumnGuid.Text = oCRStatus.OCRPlus.LeftorRight;
            }
        }
        public bool is_hasmagic(int flag = 1)
        {
            // Returns false only when the number of Magic objects equals flag exactly. With the
            // default flag 1, one Magic object gives false, while zero or two give true.
            int all = 0;
            foreach (DrawObject draw in this.GraphicsList.graphicsList)
            {
                if (draw.NoteType == DrawToolType.Magic) { all++; }
            }
            if (all == flag) { return false; }
            else return true;
        }
        public bool is_hastable(int flag = 1)
        {
            // Same rule for Table objects: false only when their count equals flag.
            int all = 0;
            foreach (DrawObject draw in this.GraphicsList.graphicsList)
            {
                if (draw.NoteType == DrawToolType.Table) { all++; }
            }
            if (all == flag) { return false; }
            else return true;
        }
        public List<DrawObject> GetColumns()
        {
            // Collects the Column objects and sorts them by the left edge: ascending for "从左向右"
            // and descending for "从右向左". Any other ColumnGuid text keeps list order. List.Sort is
            // not stable, so columns with equal X may come out in either order.
            List<DrawObject> ls = new List<DrawObject>();
            foreach (DrawObject draw in this.GraphicsList.graphicsList)
            {
                if (draw.NoteType == DrawToolType.Column) { ls.Add(draw); }
            }
            if (ColumnGuid.Text == "从左向右")
            {
                ls.Sort((a, b) => a.Rectangle.X.CompareTo(b.Rectangle.X));
            }
            else if (ColumnGuid.Text == "从右向左")
            {
                ls.Sort((a, b) => b.Rectangle.X.CompareTo(a.Rectangle.X));
            }
            return ls;
        }
        public void AutoDrawColumn()
        {
            // Selects and deletes every existing object. The delete is added to the undo history
            // only when DeleteSelection reports that something was removed.
            this.GraphicsList.SelectAll();
            CommandDelete rmCommand = new CommandDelete(this.GraphicsList, this);
            if (this.GraphicsList.DeleteSelection())
            {
                AddCommandToHistory(rmCommand);
                MAddChangeState();
            }
            Rectangle rectangle = StaticValue.Catch_Rectangle.SizeOffset(1, 1);
            // DrawBitmap_B_l draws onto a copy of the background, so the analysis sees that output
            // while BackgroundImageEx itself is not changed.
            Bitmap ImgBitmap = (Bitmap)BackgroundImageEx.Clone();
            using (Graphics g = Graphics.FromImage(ImgBitmap))
            {
                DrawBitmap_B_l(g);
            }
            Bitmap table = GetRect(ImgBitmap, rectangle);
            // The rectangles found are relative to the cropped table. Each is shifted by the
            // crop's top-left corner: with the crop at (50,40), a found (10,0,30,200) becomes a
            // column at (60,40,30,200).
            List<Rectangle> rectangles = _createTable.GetRectangles(table);
            for (int i = 0; i < rectangles.Count; i++)
            {
                Rectangle newRE = new Rectangle(rectangle.Left + rectangles[i].Left,
                    rectangle.Top + rectangles[i].Top,
                    rectangles[i].Width,
                    rectangles[i].Height);
                AddNewColumn(newRE);
            }
            rectangles.Clear();
            Refresh();
        }
        private void ColumnDraw_Click(object sender, EventArgs e)
        {
            AutoDrawColumn();
        }

        private void listButton6_Click(object sender, EventArgs e)
        {
            RunCatch.R_Status = "竖排识别增强";
            this.DialogResult = DialogResult.OK;
        }

        private void ColumnGuid_Click(object sender, EventArgs e)
        {
            // Toggles between the two direction texts; any other text is left as it is.
            switch (ColumnGuid.Text)
            {
                case "从左向右":
                    ColumnGuid.Text = "从右向左";
                    break;
                case "从右向左":
                    ColumnGuid.Text = "从左向右";
                    break;
            }
            // Writes the current direction into the saved settings, then notifies the main window
            // through saveJson.
            var root = VelnoVel.SaveDataInit.JsonRoot();
            root.OCRPlus.LeftorRight = ColumnGuid.Text;
            VelnoVel.SaveDataInit.Write(root);
            saveJson();

        }
        private void saveJson()
        {
            // Uses the same 0x0312 message as showing and closing, with 10086 as its value.
            SendMessage(StaticValue.MainintPtr, 0x0312, 10086);
        }
        public void AutoDrawMagic()
        {
            // The new background starts as an empty bitmap the same size as BackgroundImageEx; it
            // is later filled with a checkerboard and the transformed region.
            Bitmap bitmap = new Bitmap(BackgroundImageEx.Width, BackgroundImageEx.Height);
            Bitmap ImgBitmap = (Bitmap)BackgroundImageEx.Clone();
            using (Graphics g = Graphics.FromImage(ImgBitmap))
            {
                DrawBitmap_B_l(g);
            }
            // OCRMagic.Transformation works on the composited copy, using the drawMagic vertices
            // to produce the corrected region.
            var bitmaptemp = OCRMagic.Transformation(out bool isTransformation, StaticValue.drawMagic.vertex, ImgBitmap);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                using (Brush brush1 = new SolidBrush(Color.FromArgb(222, 222, 222)))
                {
                    using (Brush brush2 = new SolidBrush(Color.White))
                    {
                        // Builds a 2s-by-2s tile, with s from PrimaryScreen.DPIValue(15). The tile
                        // is white with grey squares at (0,0) and (s,s), and the TextureBrush
                        // repeats it into a checkerboard over the whole bitmap.
                        int size = PrimaryScreen.DPIValue(15);
                        using (Bitmap image = new Bitmap(size * 2, size * 2))
                        {
                            using (Graphics graphics = Graphics.FromImage(image))
                            {
                                graphics.FillRectangle(brush2, 0, 0, image.Width, image.Height);
                                graphics.FillRectangle(brush1, 0, 0, size, size);
                                graphics.FillRectangle(brush1, size, size, size, size);
                                using (TextureBrush brush = new TextureBrush(image, new Rectangle(0, 0, size * 2, size * 2)))
                                {
                                    g.FillRectangle(brush, 0, 0, bitmap.Width, bitmap.Height);//填充方形透明背景
                                }
                                // The corrected image is drawn with its top-left corner at the
                                // first vertex, on top of the checkerboard.
                                g.DrawImage(bitmaptemp, StaticValue.drawMagic.vertex[0]);
                            }
                        }
                    }
                }
            }

            // The new capture area starts at the first vertex and takes the corrected image's
            // size.
            Rectangle rectangle = new Rectangle(StaticValue.drawMagic.vertex[0], bitmaptemp.Size);
            DrawObject draw = this.GetCatch();
            // The capture rectangle, Catch_Rectangle and background are replaced, and the magic
            // panel hidden, only when GetCatch returns an object. SetMove and Refresh run in
            // either case.
            if (draw != null)
            {
                draw.Rectangle = rectangle;
                StaticValue.Catch_Rectangle = rectangle;
                BackgroundImageEx = bitmap;
                StaticValue.drawArea.DrawMagic.Selected = false;
                StaticValue.drawArea.OCRMagicPanel.Visible = false;
                this.panelExSize();
                this.ShowTool(draw);
                setMagic();
            }
            SetMove();
            Refresh();
        }
        private void BtnOCRMagic_Click(object sender, EventArgs e)
        {
            AutoDrawMagic();
        }
        private PointF getpoint(PointF start)
        {
            // Converts a point from table-crop coordinates to form coordinates by adding the
            // top-left corner of getTableRect.
            Rectangle rangle = getTableRect();
            return new PointF(rangle.Left + start.X, rangle.Top + start.Y);
        }
        public void AutoDrawTable()
        {
            // Starts like AutoDrawColumn: every object is removed, with the delete recorded for
            // undo only if something was deleted.
            this.GraphicsList.SelectAll();
            CommandDelete rmCommand = new CommandDelete(this.GraphicsList, this);
            if (this.GraphicsList.DeleteSelection())
            {
                AddCommandToHistory(rmCommand);
                MAddChangeState();
            }
            Rectangle rectangle = getTableRect();
            Bitmap ImgBitmap = (Bitmap)BackgroundImageEx.Clone();
            using (Graphics g = Graphics.FromImage(ImgBitmap))
            {
                DrawBitmap_B_l(g);
            }
            Bitmap table = GetRect(ImgBitmap, rectangle);
            var linesY = _createTable.GetLineY(table);
            var linesX = _createTable.GetLineX(table);
            PointF p1, p2, p3, p4;
            // The table's four borders are always added first: two vertical lines through
            // AddNewLineY and two horizontal lines through AddNewLineX, along the edges of
            // getTableRect.
            p1 = new PointF(rectangle.X, rectangle.Y);
            p2 = new PointF(rectangle.X, rectangle.Y + rectangle.Height);
            AddNewLineY(p1, p2);
            p3 = new PointF(rectangle.X + rectangle.Width, rectangle.Y);
            p4 = new PointF(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height);
            AddNewLineY(p3, p4);
            p1 = new PointF(rectangle.X, rectangle.Y);
            p2 = new PointF(rectangle.X + rectangle.Width, rectangle.Y);
            AddNewLineX(p1, p2);
            p3 = new PointF(rectangle.X, rectangle.Y + rectangle.Height);
            p4 = new PointF(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height);
            AddNewLineX(p3, p4);
            // Each detected line is moved into form coordinates and its end is pulled back 2
            // pixels along its direction. Example: with the table at (50,40), a vertical line from
            // (20,0) to (20,100) becomes (70,40) to (70,138).
            for (int i = 0; i < linesY.Count; i++)
            {
                PointF start = getpoint(linesY[i].StartPoint);
                PointF end = getpoint(linesY[i].EndPoint);

                start = new PointF(start.X, start.Y);
                end = new PointF(end.X, end.Y - 2);
                AddNewLineY(start, end);
            }
            for (int i = 0; i < linesX.Count; i++)
            {
                PointF start = getpoint(linesX[i].StartPoint);
                PointF end = getpoint(linesX[i].EndPoint);

                start = new PointF(start.X, start.Y);
                end = new PointF(end.X - 2, end.Y);
                AddNewLineX(start, end);
            }
            Refresh();
        }
        private void BtnDrawTable_Click(object sender, EventArgs e)
        {
            AutoDrawTable();
        }
    }
}
