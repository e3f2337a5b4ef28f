/*
 * Sets up the capture form's editing toolbar and turns the finished capture into output. On load
 * it paints each toolbar icon in a neutral gray, shows or hides buttons from the saved settings
 * and from RunCatch.R_Status, and sizes the option strip ToolsBtn. Toolbar clicks go through
 * Draw_MouseDown, which resets icons with InitImage, highlights the chosen tool, shows its option
 * buttons or OCR panel, and stores the tool in both ActiveTool and StaticValue.current_ToolType.
 * Save, Copy, Paste and their shadow forms all build their image through GetResultImage, which
 * draws the annotation list onto BackgroundImageEx and crops it to StaticValue.Catch_Rectangle
 * with GetRect. The OCR and upload buttons, and Closing, end instead by setting DialogResult for
 * the caller.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VelnoVel;
using System.Diagnostics;
using Rectangle = System.Drawing.Rectangle;
using System.Drawing.Drawing2D;
using CatchTools.PasteFm;
using Newtonsoft.Json;
using Image = System.Drawing.Image;
using static CatchTools.NativeMethod;

namespace CatchTools
{
    public partial class DrawArea : Form
    {
        /// <summary>
        /// Runs once when the form loads. It reads the saved settings a single time, starts the
        /// hook, and creates the pens and stopwatch. It then walks both toolbars: toolspanel
        /// buttons get their icons, DPI-scaled sizes and visibility rules, and ToolsBtn buttons get
        /// their option icons docked right. panelSize then fits ToolsBtn to whatever is visible.
        /// </summary>
        private void DrawArea_Load(object sender, EventArgs e)
        {
            // Tooltip timings are in milliseconds. A tip appears 300 ms after hovering and stays 5
            // s, and it reappears 500 ms after moving between buttons. ShowAlways lets tips show
            // even when the form is not the active window.
            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 300;
            toolTip1.ReshowDelay = 500;
            toolTip1.ShowAlways = true;

            // The settings root is read once here and used below for the per-tool visibility flags
            // such as Set.DrawUpload and Set.DrawText.
            VelnoVel.SaveStatus.Root SaveSetJson = SaveDataInit.JsonRoot();

            HookAPI.Hook_Start();
            borderPen = new Pen(Color.Black);
            borderDotPen = new Pen(Color.White);
            // The white pen draws dashes of 5 units with gaps of 5 units, while borderPen stays
            // solid black.
            borderDotPen.DashPattern = new float[] { 5, 5 };
            timerStart = new Stopwatch();

            // normalCor is the neutral gray for unselected icons. InitImage uses the same value,
            // so icons painted here match icons reset later.
            Color normalCor = Color.FromArgb(120, 120, 120);
            foreach (Control p in toolspanel.Controls)
            {
                // The brightness and contrast labels and track bars are only switched on in the
                // "高级识别" status. In any other status they keep the visibility the designer gave
                // them.
                switch (p.Name)
                {
                    case "LabelBrightness":
                        if (RunCatch.R_Status == "高级识别")
                        {
                            p.Visible = true;
                        }
                        break;
                    case "trackBrightness":
                        if (RunCatch.R_Status == "高级识别")
                        {
                            p.Visible = true;
                        }
                        break;
                    case "trackContrast":
                        if (RunCatch.R_Status == "高级识别")
                        {
                            p.Visible = true;
                        }
                        break;
                    case "LabelContrast":
                        if (RunCatch.R_Status == "高级识别")
                        {
                            p.Visible = true;
                        }
                        break;

                }
                // Each PictureBox in toolspanel needs a non-null Tag, since its text becomes the
                // tooltip without a null check.
                if (p is PictureBox)
                {
                    PictureBox now = (PictureBox)p;
                    toolTip1.SetToolTip(now, now.Tag.ToString());
                    // Buttons are 30 by 35 at base scale, passed through PrimaryScreen.DPIValue.
                    // InitImage reapplies the same size.
                    now.Size = new Size(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(35));
                    switch (p.Name)
                    {
                        // DrawColumn and DrawMagic must be PictureBoxEx controls for these casts.
                        // They start unselected and, like DrawTable, are hidden unless the status
                        // is "高级识别".
                        case "DrawColumn":
                            ((PictureBoxEx)p).Selected = false;
                            if (RunCatch.R_Status != "高级识别")
                            {
                                now.Visible = false;
                            }
                            break;
                        case "DrawMagic":
                            ((PictureBoxEx)p).Selected = false;
                            if (RunCatch.R_Status != "高级识别")
                            {
                                now.Visible = false;
                            }
                            break;
                        case "DrawTable":
                            now.Image = ImageHelp.CreateTable(normalCor);
                            if (RunCatch.R_Status != "高级识别")
                            {
                                now.Visible = false;
                            }
                            break;
                        case "DrawOCR":
                            now.Image = ImageHelp.CreateOCR(normalCor);
                            break;
                        case "VerColumn":
                            now.Image = ImageHelp.CreateRectangleFill(normalCor);
                            break;
                        // For the optional tools the saved setting decides visibility first. The
                        // "高级识别" check afterwards can only turn the button off, so in that status
                        // these tools stay hidden whatever the settings say.
                        case "DrawUpload":
                            now.Image = ImageHelp.Createinput(normalCor, Color.White);
                            now.Visible = SaveSetJson.Set.DrawUpload;
                            if(RunCatch.R_Status == "高级识别")
                            {
                                now.Visible = false;
                            }
                            break;
                        case "DrawRecoder":
                            now.Image = ImageHelp.CreateRecoder(normalCor);
                            now.Visible = SaveSetJson.Set.DrawRecoder;
                            if (RunCatch.R_Status == "高级识别")
                            {
                                now.Visible = false;
                            }
                            break;
                        case "DrawStep":
                            now.Image = ImageHelp.CreateStep(normalCor);
                            now.Visible = SaveSetJson.Set.DrawStep;
                            if (RunCatch.R_Status == "高级识别")
                            {
                                now.Visible = false;
                            }
                            break;
                        case "DrawCopy":
                            now.Image = ImageHelp.CreateCopy(normalCor);
                            break;
                        case "DrawCopyshadow":
                            now.Image = ImageHelp.CreateCopyshadow(normalCor);
                            break;
                        case "DrawPaste":
                            now.Image = ImageHelp.CreatePaste(normalCor);
                            break;
                        case "DrawChanel":
                            now.Image = ImageHelp.CreateClose(normalCor);
                            break;
                        // Save is offered in every status except "高级识别". DrawCopy, DrawCopyshadow,
                        // DrawPaste, DrawOCR and the close, undo and redo buttons get no
                        // visibility rule here.
                        case "DrawSave":
                            now.Image = ImageHelp.CreateSave(normalCor);
                            if (RunCatch.R_Status == "高级识别")
                            {
                                now.Visible = false;
                            }
                            break;
                        case "DrawRedo":
                            now.Image = ImageHelp.CreateRedo(normalCor);
                            break;
                        case "DrawUndo":
                            now.Image = ImageHelp.CreateUndo(normalCor);
                            break;
                        case "DrawGaus":
                            now.Image = ImageHelp.CreateGaus(normalCor);
                            now.Visible = SaveSetJson.Set.DrawGaus;
                            if (RunCatch.R_Status == "高级识别")
                            {
                                now.Visible = false;
                            }
                            break;
                        case "DrawHighlight":
                            now.Image = ImageHelp.CreateHighlight(normalCor);
                            now.Visible = SaveSetJson.Set.DrawHighlight;
                            if (RunCatch.R_Status == "高级识别")
                            {
                                now.Visible = false;
                            }
                            break;
                        case "DrawRectangleFill":
                            now.Image = ImageHelp.CreateRectangleFill(normalCor);
                            now.Visible = SaveSetJson.Set.DrawRectangleFill;
                            if (RunCatch.R_Status == "高级识别")
                            {
                                now.Visible = false;
                            }
                            break;
                        case "DrawMosaic":
                            now.Image = ImageHelp.CreateMosaic(normalCor);
                            now.Visible = SaveSetJson.Set.DrawMosaic;
                            if (RunCatch.R_Status == "高级识别")
                            {
                                now.Visible = false;
                            }
                            break;
                        case "DrawText":
                            now.Image = ImageHelp.CreateText(normalCor);
                            now.Visible = SaveSetJson.Set.DrawText;
                            if (RunCatch.R_Status == "高级识别")
                            {
                                now.Visible = false;
                            }
                            break;
                        case "DrawLine":
                            now.Image = ImageHelp.CreateLine(normalCor);
                            now.Visible = SaveSetJson.Set.DrawLine;
                            if (RunCatch.R_Status == "高级识别")
                            {
                                now.Visible = false;
                            }
                            break;
                        case "DrawPolygon":
                            now.Image = ImageHelp.CreatePolygon(normalCor);
                            now.Visible = SaveSetJson.Set.DrawPolygon;
                            if (RunCatch.R_Status == "高级识别")
                            {
                                now.Visible = false;
                            }
                            break;
                        case "DrawArrow":
                            now.Image = ImageHelp.CreateArrow(normalCor);
                            now.Visible = SaveSetJson.Set.DrawArrow;
                            if (RunCatch.R_Status == "高级识别")
                            {
                                now.Visible = false;
                            }
                            break;
                        case "DrawEllipse":
                            now.Image = ImageHelp.CreateEllipse(normalCor);
                            now.Visible = SaveSetJson.Set.DrawEllipse;
                            if (RunCatch.R_Status == "高级识别")
                            {
                                now.Visible = false;
                            }
                            break;
                        case "DrawRectangle":
                            now.Image = ImageHelp.CreateRectangle(normalCor);
                            now.Visible = SaveSetJson.Set.DrawRectangle;
                            if (RunCatch.R_Status == "高级识别")
                            {
                                now.Visible = false;
                            }
                            break;
                    }

                }
            }

            // ToolsBtn holds the per-tool option buttons. Unlike toolspanel, its buttons may lack
            // a Tag and only get a tooltip when one is set.
            foreach (Control p in ToolsBtn.Controls)
            {
                if (p is PictureBox)
                {
                    PictureBox now = (PictureBox)p;
                    if (now.Tag != null)
                    {
                        toolTip1.SetToolTip(now, now.Tag.ToString());
                    }
                    // Docking each button to the right packs them edge to edge, so the width
                    // panelSize computes from the visible buttons fits them without gaps.
                    now.Dock = DockStyle.Right;
                    switch (p.Name)
                    {
                        case "RectangleDot":
                            now.Image = ImageHelp.CreateRectangle(normalCor, true);
                            break;
                        case "EllipseDot":
                            now.Image = ImageHelp.CreateEllipse(normalCor, true);
                            break;
                        case "LineDot":
                            now.Image = ImageHelp.CreateLine(normalCor, true);
                            break;
                        case "ArrowBoth":
                            now.Image = ImageHelp.CreateArrowBoth();
                            break;
                        case "TextDot":
                            now.Image = ImageHelp.CreateTextDot();
                            break;
                        case "ShowCross":
                            now.Image = ImageHelp.EditCross();
                            break;
                        // Ellipse1 to Ellipse3 share one light gray and differ only in the last
                        // argument, 1, 2 or 3. Rectangle1 to Rectangle7 each show one fixed
                        // CustomColor swatch.
                        case "Ellipse1":
                            now.Image = ImageHelp.EditEllipse(Color.FromArgb(204, 204, 204), 1);
                            break;
                        case "Ellipse2":
                            now.Image = ImageHelp.EditEllipse(Color.FromArgb(204, 204, 204), 2);
                            break;
                        case "Ellipse3":
                            now.Image = ImageHelp.EditEllipse(Color.FromArgb(204, 204, 204), 3);
                            break;
                        case "RectangleCus":
                            now.Image = ImageHelp.EditRectangleCus(normalCor);
                            break;
                        case "Rectangle1":
                            now.Image = ImageHelp.EditRectangle(CustomColor.red);
                            break;
                        case "Rectangle2":
                            now.Image = ImageHelp.EditRectangle(CustomColor.yellow);
                            break;
                        case "Rectangle3":
                            now.Image = ImageHelp.EditRectangle(CustomColor.blue);
                            break;
                        case "Rectangle4":
                            now.Image = ImageHelp.EditRectangle(CustomColor.Green);
                            break;
                        case "Rectangle5":
                            now.Image = ImageHelp.EditRectangle(CustomColor.purple);
                            break;
                        case "Rectangle6":
                            now.Image = ImageHelp.EditRectangle(CustomColor.black);
                            break;
                        case "Rectangle7":
                            now.Image = ImageHelp.EditRectangle(CustomColor.gray);
                            break;
                    }
                }
            }
            // Runs last so it sees the visibility set above.
            panelSize();
        }

        /// <summary>
        /// Shows a save dialog prefilled with StaticValue.CatchName, an underscore and a timestamp.
        /// It writes the image in a format picked from the chosen file's extension. The form closes
        /// only when the dialog returns OK; cancelling leaves it open for more editing.
        /// </summary>
        private void SaveFile(Image bmp)
        {
            // The format yields 14 digits: four for the year, then two each for month, day, hour,
            // minute and second.
            string now = System.DateTime.Now.ToString("yyyyMMddhhmmss");

            string nowfile = null;

            // Copies each character except '/', ':' and space into nowfile, which starts as null.
            // In C#, null plus a string yields just that string, so the first append gives a
            // one-character name.
            foreach (char i in now)
            {
                if (i != '/' && i != ':' && i != ' ')
                {
                    nowfile += i.ToString();
                }
            }

            VelnoVel.SaveStatus.Root SaveSetJson = SaveDataInit.JsonRoot();

            saveFileDialog1.Filter = "png文件|*.png|jpg文件|*.jpg|bmp文件|*.bmp";
            // The saved extension preference picks the filter entry: "png" gives 1, "jpg" 2 and
            // "bmp" 3. FilterIndex is 1-based, and a null or other value leaves the dialog's
            // current index.
            if (SaveSetJson.Set.CatchExName != null)
            {
                switch (SaveSetJson.Set.CatchExName)
                {
                    case "png":
                        saveFileDialog1.FilterIndex = 1;
                        break;
                    case "jpg":
                        saveFileDialog1.FilterIndex = 2;
                        break;
                    case "bmp":
                        saveFileDialog1.FilterIndex = 3;
                        break;
                }

            }
            saveFileDialog1.Title = "保存位置";
            saveFileDialog1.FileName = StaticValue.CatchName + "_" + nowfile;

            CenterForm.CenterChild(this);
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The format follows the extension in the final file name, not the selected
                // filter. ".jpg" saves JPEG and ".bmp" saves BMP. ".png" and every other
                // extension, including ".jpeg" or an upper-case ".JPG", save PNG; for "shot.bmp"
                // the switch picks ImageFormat.Bmp.
                string lastextend = Path.GetExtension(saveFileDialog1.FileName);
                ImageFormat BmpType = ImageFormat.Png;
                if (lastextend != "")
                {
                    switch (lastextend)
                    {
                        case ".jpg":
                            BmpType = ImageFormat.Jpeg;
                            break;
                        case ".bmp":
                            BmpType = ImageFormat.Bmp;
                            break;
                        case ".png":
                            BmpType = ImageFormat.Png;
                            break;
                        default:
                            BmpType = ImageFormat.Png;
                            break;
                    }
                    bmp.SafeSave(saveFileDialog1.FileName, BmpType);
                }
                Close();
            }
        }

        /// <summary>
        /// Closes the form without copying, saving or setting a dialog result itself.
        /// </summary>
        public void Chanel()
        {
            Close();
        }

        /// <summary>
        /// Carries the chosen action back to the caller after the dialog ends. Closing and the
        /// DrawOCR button set it to "OCR" just before setting DialogResult.
        /// </summary>
        public string sendstatus { get; set; }

        /// <summary>
        /// Copies the Rect area of pic into a new bitmap of exactly Rect's size, with Rect's
        /// top-left mapped to (0,0). For Rect (100, 50, 200, 100) the result is 200 by 100, and its
        /// pixel (0,0) is pic's pixel (100,50). The caller owns the returned bitmap.
        /// </summary>
        public Bitmap GetRect(Image pic, Rectangle Rect)
        {
            Rectangle destRect = new Rectangle(0, 0, Rect.Width, Rect.Height);
            Bitmap destImage = new Bitmap(destRect.Width, destRect.Height);
            using (Graphics graphics = Graphics.FromImage(destImage))
            {
                // Source and destination sizes are equal. Nearest-neighbour sampling with
                // half-pixel offset therefore copies pixels one to one instead of blending
                // neighbours.
                graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                graphics.PixelOffsetMode = PixelOffsetMode.Half;
                // The new bitmap starts fully transparent, so any part of Rect lying outside pic
                // stays transparent.
                graphics.Clear(Color.FromArgb(0, 0, 0, 0));
                graphics.DrawImage(pic,
                    destRect,
                    Rect,
                    GraphicsUnit.Pixel);
            }
            return destImage;
        }

        /// <summary>
        /// The full-size background bitmap. GetResultImage draws the annotations straight into it
        /// rather than into a copy.
        /// </summary>
        public Bitmap BackgroundImageEx { get; set; }
        public string OCRresult { get; set; }
        /// <summary>
        /// Produces the finished capture. It draws the current annotation list onto
        /// BackgroundImageEx and returns the StaticValue.Catch_Rectangle part through GetRect.
        /// Because the drawing lands on BackgroundImageEx itself, the background keeps the
        /// annotations after the call.
        /// </summary>
        public Bitmap GetResultImage()
        {
            // Clears the selection first so each object is drawn in its unselected state.
            GraphicsList.UnselectAll();
            Image bit1 = BackgroundImageEx;
            using (Graphics g = Graphics.FromImage(bit1))
            {
                if (GraphicsList != null)
                {
                    // DrawBitmap_B_l draws first, and the annotation list goes on top.
                    // StaticValue.Isblack is true only while listDraw runs, while Can_Catch stays
                    // true afterwards.
                    DrawBitmap_B_l(g);
                    StaticValue.Can_Catch = true;
                    StaticValue.Isblack = true;
                    GraphicsList.listDraw(g);
                    StaticValue.Isblack = false;
                }
            }
            // Catch_Rectangle is used directly as the source rectangle, so it must be in the
            // background bitmap's coordinates.
            return GetRect(bit1, StaticValue.Catch_Rectangle);
        }

        /// <summary>
        /// Builds the result image and hands it to SaveFile, which decides whether the form closes.
        /// </summary>
        public void Save()
        {
            SaveFile(GetResultImage());
        }

        /// <summary>
        /// Puts the result image on the clipboard through ClipboardService, passing the saved
        /// CopyWithFile setting along, then closes the form.
        /// </summary>
        public void Copy()
        {
            VelnoVel.SaveStatus.Root SaveSetJson = SaveDataInit.JsonRoot();
            ClipboardService.ClipSetImage(GetResultImage(), SaveSetJson.Set.CopyWithFile);
            Close();
        }

        /// <summary>
        /// Like Copy, but the result first goes through RenderHelper.ImageAddshadow. A message is
        /// also sent to the window handle stored in StaticValue.MainintPtr before the form closes.
        /// </summary>
        public void Copyshadow()
        {
            VelnoVel.SaveStatus.Root SaveSetJson = SaveDataInit.JsonRoot();
            Image bit = GetResultImage();
            Image bit2 = RenderHelper.ImageAddshadow(bit);
            ClipboardService.ClipSetImage(bit2, SaveSetJson.Set.CopyWithFile);
            SendMessage(StaticValue.MainintPtr, 786, 1002);
            Close();
        }

        /// <summary>
        /// Finishes the capture according to Status. The current tool and rectangle in StaticValue
        /// are reset first, so the next capture starts from the catch tool with an empty rectangle.
        /// "截图" then copies and closes, "OCR" sets sendstatus and an OK result, "录制" starts
        /// recording and sets OK, and "OCR增强" only sets OK. Any other Status does nothing beyond
        /// the reset.
        /// </summary>
        public void Closing()
        {
            StaticValue.current_ToolType = DrawToolType.Catch;
            StaticValue.current_Rectangle = new Rectangle(0, 0, 0, 0);
            if (Status == "截图")
            {
                Copy();
            }
            else if (Status == "OCR")
            {
                sendstatus = "OCR";
                DialogResult = DialogResult.OK;
            }
            else if (Status == "录制")
            {
                StartGif();
                DialogResult = DialogResult.OK;
            }
            else if(Status == "OCR增强")
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Opens the result in a new FmScreenPaste window over the same spot on screen, shows it
        /// modeless, then closes this form.
        /// </summary>
        public void Paste()
        {
            // Catch_Rectangle.Location is in this form's client coordinates, and PointToScreen
            // turns it into screen coordinates for the new window.
            Point newPoint = PointToScreen(StaticValue.Catch_Rectangle.Location);
            FmScreenPaste _NewForm = new FmScreenPaste(GetResultImage(), newPoint, false);
            _NewForm.Show();
            Close();
        }

        /// <summary>
        /// Shadow variant of Paste. It passes true where Paste passes false and shifts the window
        /// 10 pixels left and 8 up, so a capture at screen point (300, 200) opens the window at
        /// (290, 192).
        /// </summary>
        public void Pasteshadow()
        {
            Image bit = GetResultImage();
            Image bit2 = RenderHelper.ImageAddshadow(bit);
            Point newPoint = PointToScreen(StaticValue.Catch_Rectangle.Location);
            newPoint.X = newPoint.X - 10;//考虑了阴影
            newPoint.Y = newPoint.Y - 8;
            FmScreenPaste _NewForm = new FmScreenPaste(bit2, newPoint, true);
            _NewForm.BackgroundImage = null;
            _NewForm.Show();
            Close();
        }

        #region 截图画图相关

        /// <summary>
        /// Updates the toolbar to match an object selected on the canvas. InitImage first returns
        /// the icons to gray, then the icon for the object's tool gets CustomColor.CheckColor.
        /// Column, Magic and LineX/LineY objects instead mark their PictureBoxEx button and open
        /// the matching OCR panel.
        /// </summary>
        private void SetImage(DrawObject select)
        {

            InitImage();
            Color col = CustomColor.CheckColor;

            if (select.NoteType == DrawToolType.Column)
            {
                this.DrawColumn.Selected = true;
                AllhidePanel();
                OCRExPanel.Visible = true;
                panelExSize();
            }

            if (select.NoteType == DrawToolType.Magic)
            {
                this.DrawMagic.Selected = true;
                AllhidePanel();
                OCRMagicPanel.Visible = true;
                panelExSize();
                // When is_hasmagic(1) is true, a fresh DrawMagic is added to GraphicsList,
                // selected, and placed as a 20 by 20 box centred in the catch rectangle. For a
                // catch of (100, 50, 200, 100) the box is (190, 90, 20, 20), centred on (200,
                // 100). Setting Capture to false releases any mouse capture the form holds.
                if (is_hasmagic(1))
                {

                    StaticValue.drawMagic = new DrawMagic(0, 0, 1, 1);
                    GraphicsList.UnselectAll();
                    GraphicsList.Add(StaticValue.drawMagic);
                    Capture = false;
                    StaticValue.drawMagic.Selected = true;
                    Rectangle magic = this.GetCatch().Rectangle;
                    Rectangle newsize = new Rectangle(magic.X + magic.Width / 2 - 10, magic.Y + magic.Height / 2 - 10, 20, 20);
                    StaticValue.drawMagic.initForm(newsize);
                    Refresh();
                }
            }

            if (select.NoteType == DrawToolType.LineX || select.NoteType == DrawToolType.LineY)
            {
                this.DrawTable.Selected = true;
                AllhidePanel();
                OCRTablePanel.Visible = true;
                panelExSize();
            }

            // Each drawing tool maps to one icon. A NoteType not listed, such as Polygon, leaves
            // every icon gray.
            if (select.NoteType == DrawToolType.Rectangle)
            {
                this.DrawRectangle.Image = ImageHelp.CreateRectangle(col);
            }
            if (select.NoteType == DrawToolType.Ellipse)
            {
                this.DrawEllipse.Image = ImageHelp.CreateEllipse(col);
            }
            if (select.NoteType == DrawToolType.Line)
            {
                this.DrawLine.Image = ImageHelp.CreateLine(col);
            }
            if (select.NoteType == DrawToolType.Text)
            {
                this.DrawText.Image = ImageHelp.CreateText(col);
            }
            if (select.NoteType == DrawToolType.Mosaic)
            {
                this.DrawMosaic.Image = ImageHelp.CreateMosaic(col);
            }
            if (select.NoteType == DrawToolType.Arrow)
            {
                this.DrawArrow.Image = ImageHelp.CreateArrow(col);
            }
            if (select.NoteType == DrawToolType.Highlight)
            {
                this.DrawHighlight.Image = ImageHelp.CreateHighlight(col);
            }
            if (select.NoteType == DrawToolType.RectangleFill)
            {
                this.DrawRectangleFill.Image = ImageHelp.CreateRectangleFill(col);
            }
            if (select.NoteType == DrawToolType.Step)
            {
                this.DrawStep.Image = ImageHelp.CreateStep(col);
            }
            if (select.NoteType == DrawToolType.Gaus)
            {
                this.DrawGaus.Image = ImageHelp.CreateGaus(col);
            }
        }

        /// <summary>
        /// Repaints the toolspanel icons in the neutral gray and reapplies their scaled size,
        /// clearing any earlier highlight. It leaves visibility alone and skips DrawColumn,
        /// DrawMagic and DrawTable. It also leaves DrawUpload, DrawRecoder, DrawCopyshadow and
        /// DrawPaste untouched.
        /// </summary>
        private void InitImage()
        {
            Color normalCor = Color.FromArgb(120, 120, 120); //控件默认颜色

            foreach (Control p in toolspanel.Controls)
            {
                if (p is PictureBox)
                {
                    PictureBox now = (PictureBox)p;
                    now.Size = new Size(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(35));
                    switch (p.Name)
                    {
                        case "DrawColumn":
                            break;
                        case "DrawMagic":
                            break;
                        case "DrawTable":
                            break;
                        case "VerColumn":
                            now.Image = ImageHelp.CreateRectangleFill(normalCor);
                            break;
                        case "DrawOCR":
                            now.Image = ImageHelp.CreateOCR(normalCor);
                            break;
                        case "DrawCopy":
                            now.Image = ImageHelp.CreateCopy(normalCor);
                            break;
                        case "DrawChanel":
                            now.Image = ImageHelp.CreateClose(normalCor);
                            break;
                        case "DrawSave":
                            now.Image = ImageHelp.CreateSave(normalCor);
                            break;
                        case "DrawRedo":
                            now.Image = ImageHelp.CreateRedo(normalCor);
                            break;
                        case "DrawUndo":
                            now.Image = ImageHelp.CreateUndo(normalCor);
                            break;
                        case "DrawGaus":
                            now.Image = ImageHelp.CreateGaus(normalCor);
                            break;
                        case "DrawStep":
                            now.Image = ImageHelp.CreateStep(normalCor);
                            break;
                        case "DrawHighlight":
                            now.Image = ImageHelp.CreateHighlight(normalCor);
                            break;
                        case "DrawRectangleFill":
                            now.Image = ImageHelp.CreateRectangleFill(normalCor);
                            break;
                        case "DrawMosaic":
                            now.Image = ImageHelp.CreateMosaic(normalCor);
                            break;
                        case "DrawText":
                            now.Image = ImageHelp.CreateText(normalCor);
                            break;
                        case "DrawLine":
                            now.Image = ImageHelp.CreateLine(normalCor);
                            break;
                        case "DrawArrow":
                            now.Image = ImageHelp.CreateArrow(normalCor);
                            break;
                        case "DrawEllipse":
                            now.Image = ImageHelp.CreateEllipse(normalCor);
                            break;
                        case "DrawRectangle":
                            now.Image = ImageHelp.CreateRectangle(normalCor);
                            break;
                        case "DrawPolygon":
                            now.Image = ImageHelp.CreatePolygon(normalCor);
                            break;

                    }
                }
            }
        }

        /// <summary>
        /// Prepares ToolsBtn for shape tools: it hides every option button, then brings back the
        /// three Ellipse buttons.
        /// </summary>
        private void Hidedot()
        {
            HidedotALL();
            ShowEllipse();
        }

        private void ShowEllipse()
        {
            Ellipse1.Visible = true;
            Ellipse2.Visible = true;
            Ellipse3.Visible = true;
        }

        /// <summary>
        /// Hides every option button in ToolsBtn. Callers then show only what their tool needs and
        /// call panelSize.
        /// </summary>
        private void HidedotALL()
        {
            upDownButtonEx.Visible = false;
            fontstyleButton.Visible = false;
            fontsizeButton.Visible = false;
            LineDot.Visible = false;
            TextDot.Visible = false;
            EllipseDot.Visible = false;
            RectangleDot.Visible = false;
            Ellipse1.Visible = false;
            Ellipse2.Visible = false;
            Ellipse3.Visible = false;
            ArrowBoth.Visible = false;
        }

        /// <summary>
        /// Fits ToolsBtn to its visible buttons: the width is the sum of their widths and the
        /// height is the scaled 35. With three visible 30-pixel buttons the panel becomes 90 wide.
        /// Call it after changing button visibility, or the panel keeps its old width.
        /// </summary>
        public void panelSize()
        {
            int tatolWidth = 0;

            foreach (Control i in ToolsBtn.Controls)
            {
                if (i.Visible)
                {
                    tatolWidth += i.Width;
                }
            }
            ToolsBtn.Size = new Size(tatolWidth, PrimaryScreen.DPIValue(35));
        }
        #endregion
        #region 截图键盘事件
        /// <summary>
        /// Hides the three OCR side panels; the run methods and SetImage call it before showing the
        /// one they need.
        /// </summary>
        private void AllhidePanel()
        {
            OCRExPanel.Visible = false;
            OCRMagicPanel.Visible = false;
            OCRTablePanel.Visible = false;
        }

        /// <summary>
        /// Clears the selected mark on the three OCR mode buttons. The run methods pair it with
        /// AllhidePanel so only one mode looks active.
        /// </summary>
        private void AllhidePanelEx()
        {
            DrawColumn.Selected = false;
            DrawMagic.Selected = false;
            DrawTable.Selected = false;
        }

        /// <summary>
        /// Switches to table mode. It clears the canvas selection and the other OCR modes, shows
        /// OCRTablePanel, and sets both StaticValue.current_ToolType and ActiveTool to LineX.
        /// </summary>
        public void runTable()
        {

            GraphicsList.UnselectAll();
            AllhidePanelEx();
            AllhidePanel();
            DrawTable.Selected = true;
            OCRTablePanel.Visible = true;
            panelExSize();
            int i = (int)DrawToolType.LineX;
            StaticValue.current_ToolType = (DrawToolType)i;
            ActiveTool = (DrawToolType)i;
            DrawLineMove.Selected = true;//默认选中原位复制
            DrawLineX.Selected = false;//因为X Y默认请客,需要对其清空
            DrawLineX.Selected = false;//因为X Y默认请客,需要对其清空
            Refresh();
        }

        /// <summary>
        /// Switches to magic mode the way runTable does for tables, with the same optional
        /// DrawMagic creation and centring as SetImage. Refresh runs in either case so the panel
        /// change is drawn.
        /// </summary>
        public void runMagic()
        {

            GraphicsList.UnselectAll();
            AllhidePanelEx();
            AllhidePanel();
            DrawMagic.Selected = true;
            OCRMagicPanel.Visible = true;
            panelExSize();
            int i = (int)DrawToolType.Magic;
            StaticValue.current_ToolType = (DrawToolType)i;
            ActiveTool = (DrawToolType)i;
            if (is_hasmagic(1))
            {
                StaticValue.drawMagic = new DrawMagic(0, 0, 1, 1);
                GraphicsList.UnselectAll();
                GraphicsList.Add(StaticValue.drawMagic);
                Capture = false;
                StaticValue.drawMagic.Selected = true;
                Rectangle magic = this.GetCatch().Rectangle;
                Rectangle newsize = new Rectangle(magic.X + magic.Width / 2 - 10, magic.Y + magic.Height / 2 - 10, 20, 20);
                StaticValue.drawMagic.initForm(newsize);
            }
            Refresh();
        }

        /// <summary>
        /// Switches to column mode. Only the button, panel and tool type change; no object is added
        /// to GraphicsList.
        /// </summary>
        public void runColumn()
        {

            GraphicsList.UnselectAll();
            AllhidePanelEx();
            AllhidePanel();
            DrawColumn.Selected = true;
            OCRExPanel.Visible = true;
            panelExSize();
            int i = (int)DrawToolType.Column;
            StaticValue.current_ToolType = (DrawToolType)i;
            ActiveTool = (DrawToolType)i;
            Refresh();
        }

        /// <summary>
        /// Shared MouseDown handler for the toolbar buttons; the clicked control's Name decides the
        /// action. Drawing tools set ActiveTool, highlight their icon and show their option
        /// buttons. Undo, redo, save, copy, paste, OCR, upload and record act at once and hide
        /// ToolsBtn.
        /// </summary>
        private void Draw_MouseDown(object sender, MouseEventArgs e)
        {
            // Any toolbar click stops a move of the catch rectangle. GetCatch's result must be a
            // DrawCatch for the cast below.
            DrawObject CatchObject = GetCatch();
            if (CatchObject != null)
            {
                DrawCatch now = (DrawCatch)CatchObject;
                now.IsCatchMove = false;
            }

            // Icons go gray before the chosen one is recoloured, so the previously highlighted
            // tool is cleared.
            InitImage();

            Control control = (Control)sender;

            // In the "高级识别" status the highlight colour is DodgerBlue instead of
            // CustomColor.CheckColor.
            Color col = CustomColor.CheckColor;
            if (RunCatch.R_Status == "高级识别")
            {
                col = Color.DodgerBlue;
            }

            switch (control.Name)
            {
                case "DrawColumn":
                    runColumn();
                    break;
                case "DrawMagic":
                    runMagic();
                    break;
                case "DrawTable":
                    runTable();
                    break;
                case "DrawRectangle":
                    ActiveTool = DrawToolType.Rectangle;
                    this.DrawRectangle.Image = ImageHelp.CreateRectangle(col);
                    // ToolsBtn is made visible before panelSize runs, because Control.Visible
                    // reads false for children of a hidden panel. Otherwise the sum would come out
                    // as zero.
                    ToolsBtn.Visible = true;
                    Hidedot();
                    RectangleDot.Visible = true;
                    panelSize();
                    break;
                case "DrawEllipse":
                    ActiveTool = DrawToolType.Ellipse;//Ellipse
                    this.DrawEllipse.Image = ImageHelp.CreateEllipse(col);
                    ToolsBtn.Visible = true;
                    Hidedot();
                    EllipseDot.Visible = true;
                    panelSize();
                    break;
                case "DrawPolygon":
                    ActiveTool = DrawToolType.Polygon;//Polygon
                    this.DrawPolygon.Image = ImageHelp.CreatePolygon(col);
                    ToolsBtn.Visible = true;
                    Hidedot();
                    panelSize();
                    break;
                case "DrawLine":
                    ActiveTool = DrawToolType.Line;
                    this.DrawLine.Image = ImageHelp.CreateLine(col);
                    ToolsBtn.Visible = true;
                    Hidedot();
                    LineDot.Visible = true;
                    panelSize();
                    break;
                case "DrawArrow":
                    ActiveTool = DrawToolType.Arrow;
                    this.DrawArrow.Image = ImageHelp.CreateArrow(col);
                    ToolsBtn.Visible = true;
                    Hidedot();
                    ArrowBoth.Visible = true;
                    panelSize();
                    break;
                case "DrawText":
                    ActiveTool = DrawToolType.Text;
                    this.DrawText.Image = ImageHelp.CreateText(col);
                    ToolsBtn.Visible = true;
                    Hidedot();
                    TextDot.Visible = true;
                    // Text shows its own font buttons and, unlike the other shapes, hides the
                    // three Ellipse buttons that Hidedot just showed.
                    fontstyleButton.Visible = true;

                    fontsizeButton.Visible = true;
                    Ellipse1.Visible = false;
                    Ellipse2.Visible = false;
                    Ellipse3.Visible = false;
                    panelSize();

                    break;
                case "DrawMosaic":
                    ActiveTool = DrawToolType.Mosaic;
                    this.DrawMosaic.Image = ImageHelp.CreateMosaic(col);
                    // Mosaic and Gaus have no option buttons, so ToolsBtn is hidden instead of
                    // resized.
                    ToolsBtn.Visible = false;
                    break;
                case "DrawGaus":
                    ActiveTool = DrawToolType.Gaus;
                    this.DrawGaus.Image = ImageHelp.CreateGaus(col);
                    ToolsBtn.Visible = false;
                    break;
                case "DrawStep":
                    ActiveTool = DrawToolType.Step;
                    this.DrawStep.Image = ImageHelp.CreateStep(col);
                    // Step shows only upDownButtonEx. Highlight and RectangleFill below hide all
                    // option buttons, so panelSize makes their visible ToolsBtn zero wide.
                    HidedotALL();
                    upDownButtonEx.Visible = true;
                    ToolsBtn.Visible = true;
                    panelSize();
                    break;
                case "DrawHighlight":
                    ActiveTool = DrawToolType.Highlight;
                    this.DrawHighlight.Image = ImageHelp.CreateHighlight(col);
                    ToolsBtn.Visible = true;
                    HidedotALL();
                    panelSize();
                    break;
                case "DrawRectangleFill":
                    ActiveTool = DrawToolType.RectangleFill;
                    this.DrawRectangleFill.Image = ImageHelp.CreateRectangleFill(col);
                    ToolsBtn.Visible = true;
                    HidedotALL();
                    panelSize();
                    break;
                // Undo and Redo leave ActiveTool as it was, so the current drawing tool stays
                // active after the step.
                case "DrawUndo":
                    Undo();
                    ToolsBtn.Visible = false;
                    break;
                case "DrawRedo":
                    Redo();
                    ToolsBtn.Visible = false;
                    break;
                case "DrawSave":
                    ToolsBtn.Visible = false;
                    Save();
                    break;
                case "DrawChanel":
                    ToolsBtn.Visible = false;
                    Chanel();
                    break;
                case "DrawCopy":
                    ToolsBtn.Visible = false;
                    // Holding Ctrl while clicking Copy or Paste picks the shadow variant.
                    if (IsAnyModifierPressed(KeyModifiers.Ctrl))
                    {
                        Copyshadow();
                    }
                    else
                    {
                        Copy();
                    }
                    break;
                case "DrawCopyshadow":
                    ToolsBtn.Visible = false;
                    Copyshadow();
                    break;
                case "DrawUpload":
                    ToolsBtn.Visible = false;
                    // Upload only records the status and ends with OK. Setting DialogResult on a
                    // form shown with ShowDialog closes it.
                    Status = "上传";
                    DialogResult = DialogResult.OK;
                    break;
                case "DrawPaste":
                    ToolsBtn.Visible = false;
                    if (IsAnyModifierPressed(KeyModifiers.Ctrl))
                    {
                        Pasteshadow();
                    }
                    else
                    {
                        Paste();
                    }
                    break;
                case "DrawOCR":
                    ToolsBtn.Visible = false;
                    sendstatus = "OCR";
                    DialogResult = DialogResult.OK;
                    break;
                case "DrawRecoder":
                    ToolsBtn.Visible = false;
                    StartGif();
                    break;
            }
            // Runs for every button and keeps StaticValue.current_ToolType equal to ActiveTool.
            // For action buttons ActiveTool is unchanged, so the previous tool is stored again.
            StaticValue.current_ToolType = ActiveTool;
        }

        /// <summary>
        /// Re-centres the existing StaticValue.drawMagic in the catch rectangle as a 20 by 20 box
        /// and selects it. Both drawMagic and GetCatch must be non-null.
        /// </summary>
        public void setMagic()
        {
            Rectangle catchnow = GetCatch().Rectangle;
            // For a catch of (40, 40, 100, 60) the box becomes (80, 60, 20, 20), centred on (90,
            // 70).
            Rectangle newsize = new Rectangle(catchnow.X + catchnow.Width / 2 - 10, catchnow.Y + catchnow.Height / 2 - 10, 20, 20);
            StaticValue.drawMagic.initForm(newsize);
            StaticValue.drawMagic.Selected = true;
        }
        #endregion

       /// <summary>
       /// Starts recording with the mode named in the Recodermode setting. Exactly "自带" runs
       /// StartMy, while the second value is compared in lower case, so any letter case runs
       /// StartLicecap. Any other value starts neither.
       /// </summary>
       public void StartGif()
        {
            //取出录制模式
            VelnoVel.SaveStatus.Root SaveSetJson = SaveDataInit.JsonRoot();
            if (SaveSetJson.Set.Recodermode == "自带")
            {
                StartMy();
            }
            else if (SaveSetJson.Set.Recodermode.ToLower() == "licecap")
            {
                StartLicecap();
            }
        }
    }
}
