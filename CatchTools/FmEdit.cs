/*
 * Borderless, fixed-size, topmost toolbar that edits the text style of the drawing area's selected
 * object: font family, font size, an outline toggle and one of seven color swatches. Each choice
 * is written into static Last* fields on DrawObject. RefreshDraw then calls the graphics list's
 * ShowPropertiesDialog and repaints only when that call reports true. The other way round, a press
 * on the drawing area copies the selected object's style back into those fields, the buttons and
 * the swatches, so the toolbar mirrors the selection. Swatch images are chosen by control name, so
 * the Name strings and the case labels must stay in step.
 */
namespace CatchTools
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FmEdit : Form
    {
        /// <summary>
        /// The drawing area this toolbar works on; its selection is read on mouse presses and it is
        /// repainted by RefreshDraw.
        /// </summary>
        private DrawArea FmEditDrawArea;
        /// <summary>
        /// Seven color swatches; Rectangle1 to Rectangle7 map in order to red, yellow, blue, green,
        /// purple, black and gray in the switches and the color array below.
        /// </summary>
        private PictureBox Rectangle1;
        private PictureBox Rectangle7;
        private PictureBox Rectangle6;
        private PictureBox Rectangle5;
        private PictureBox Rectangle4;
        private PictureBox Rectangle3;
        private PictureBox Rectangle2;
        /// <summary>
        /// Buttons whose Text carries the current choice; the size button's text has a pt suffix,
        /// as in 14pt.
        /// </summary>
        private ListButton fontstyleButton;
        private ListButton fontsizeButton;
        /// <summary>
        /// Toggles DrawObject.LastIsOutline; its image is always redrawn from that flag.
        /// </summary>
        private PictureBox Outline;

        /// <summary>
        /// Highlights one swatch: every swatch is first redrawn unselected, then the given one is
        /// drawn selected in DrawObject.LastUsedColor, so callers must set that color beforehand,
        /// as the drawing area handler does.
        /// </summary>
        private void Rectangle_Selected(PictureBox sender)
        {
            var sender1 = sender; 
            InitImageEditRectangleTool();
            sender1.Image = ImageHelp.EditRectangleTool(DrawObject.LastUsedColor,true);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // ORs one extra bit into the window class style; it takes effect only when the
                // window handle is created from these parameters.
                cp.ClassStyle |= 0x0200;
                return cp;
            }
        }
        /// <summary>
        /// Remains null in the code shown, so Dispose only forwards to the base form.
        /// </summary>
        private IContainer components = null;

        public FmEdit(DrawArea DrawArea)
        {
            // Starts fully transparent; nothing in this class raises Opacity again.
            this.Opacity = 0;
            this.FmEditDrawArea = DrawArea;
            this.InitializeComponent();
            // Syncs the toolbar from the selection on each press in the drawing area; with nothing
            // selected, nothing changes. Otherwise the selection's color, font, size and outline
            // flag become the Last* values. Assigning the button texts can raise their TextChanged
            // handlers below, which then call RefreshDraw.
            DrawArea.MouseDown += delegate(object a ,MouseEventArgs b)
            {
                DrawObject selected = DrawArea.GetSelected(DrawArea);
                // Palette in swatch order: index 0 pairs with Rectangle1 through index 6 with
                // Rectangle7.
                Color[] colorArr = {
                    CustomColor.red,
                    CustomColor.yellow,
                    CustomColor.blue,
                    CustomColor.Green,
                    CustomColor.purple,
                    CustomColor.black,
                    CustomColor.gray
                };
                if (selected != null)
                {
                    DrawObject.LastUsedColor = selected.Color;
                    DrawObject.LastFontstyle = selected.Fontstyle;
                    DrawObject.LastFontSize = selected.FontSize;
                    DrawObject.LastIsOutline = selected.IsOutline;
                    Outline.Image = ImageHelp.CreateTextDotToolP(DrawObject.LastIsOutline, GifFm.StatusColors.edit);
                    fontstyleButton.Text = DrawObject.LastFontstyle;
                    // Yields the same form as the size list entries, e.g. 16 becomes 16pt, so the
                    // size handler's switch recognizes it.
                    fontsizeButton.Text = DrawObject.LastFontSize.ToString()+"pt";
                    // The first exact match picks the swatch; a color outside the palette leaves
                    // the previous highlight untouched.
                    if (selected.Color == colorArr[0])
                    {
                        Rectangle_Selected(Rectangle1);
                    }
                    else if (selected.Color == colorArr[1])
                    {
                        Rectangle_Selected(Rectangle2);
                    }
                    else if (selected.Color == colorArr[2])
                    {
                        Rectangle_Selected(Rectangle3);
                    }
                    else if (selected.Color == colorArr[3])
                    {
                        Rectangle_Selected(Rectangle4);
                    }
                    else if (selected.Color == colorArr[4])
                    {
                        Rectangle_Selected(Rectangle5);
                    }
                    else if (selected.Color == colorArr[5])
                    {
                        Rectangle_Selected(Rectangle6);
                    }
                    else if (selected.Color == colorArr[6])
                    {
                        Rectangle_Selected(Rectangle7);
                    }
                }
            };
            // Only the five listed family names update LastFontstyle; any other text leaves it
            // unchanged, yet RefreshDraw still runs.
            this.fontstyleButton.TextChanged += (object a ,EventArgs b) =>
            {
                switch (this.fontstyleButton.Text)
                {
                    case "宋体":
                        DrawObject.LastFontstyle = "宋体";
                        break;
                    case "黑体":
                        DrawObject.LastFontstyle = "黑体";
                        break;
                    case "楷体":
                        DrawObject.LastFontstyle = "楷体";
                        break;
                    case "幼圆":
                        DrawObject.LastFontstyle = "幼圆";
                        break;
                    case "微软雅黑":
                        DrawObject.LastFontstyle = "微软雅黑";
                        break;
                }
                this.RefreshDraw();
            };
            this.fontsizeButton.TextChanged += (object a ,EventArgs b) =>
            {
                // Matches the full text including the suffix: 20pt sets 20, while a bare 20 or an
                // unlisted size keeps the previous value.
                switch (this.fontsizeButton.Text)
                {
                    case "12pt":
                        DrawObject.LastFontSize = 12;
                        break;
                    case "14pt":
                        DrawObject.LastFontSize = 14;
                        break;
                    case "16pt":
                        DrawObject.LastFontSize = 16;
                        break;
                    case "18pt":
                        DrawObject.LastFontSize = 18;
                        break;
                    case "20pt":
                        DrawObject.LastFontSize = 20;
                        break;
                    case "22pt":
                        DrawObject.LastFontSize = 22;
                        break;
                    case "24pt":
                        DrawObject.LastFontSize = 24;
                        break;
                }
                this.RefreshDraw();
            };
        }

        /// <summary>
        /// Calls ShowPropertiesDialog on the graphics list for this drawing area; only when it
        /// returns true is the selected object, if any, flagged IsChange and the area repainted.
        /// </summary>
        private void RefreshDraw()
        {
            if (this.FmEditDrawArea.GraphicsList.ShowPropertiesDialog(FmEditDrawArea))
            {
                var d = FmEditDrawArea.GetSelected(FmEditDrawArea);
                if (d != null)
                {
                    d.IsChange = true;
                }
                this.FmEditDrawArea.Refresh();
            }
        }

        private void Form2_Load(object sender, EventArgs e)
        {
            // Load resets the outline flag to true, overriding any earlier value, before the
            // outline image is drawn from it.
            DrawObject.LastIsOutline = true;
            // Entries must match the case labels in the TextChanged handlers exactly, or picking
            // them changes no style.
            this.fontstyleButton.ListItems = new string[]{ "宋体", "黑体", "楷体", "幼圆","微软雅黑"};
            fontstyleButton.Islist = true;
            this.fontsizeButton.ListItems = new string[] { "12pt", "14pt", "16pt", "18pt","20pt", "22pt", "24pt" };
            fontsizeButton.Islist = true;
            Outline.Image = ImageHelp.CreateTextDotToolP(DrawObject.LastIsOutline,GifFm.StatusColors.edit);
            // Only direct children are visited; all seven swatches are added straight to this
            // form, so each is found. Outline is also a PictureBox but has no case, so it is
            // skipped.
            foreach (Control control in this.Controls)
            {
                if (control is PictureBox)
                {
                    PictureBox box = (PictureBox)control;
                    switch (control.Name)
                    {
                        case "Rectangle1":
                            box.Image = ImageHelp.EditRectangleTool(CustomColor.red,false);
                            break;

                        case "Rectangle2":
                            box.Image = ImageHelp.EditRectangleTool(CustomColor.yellow, false);
                            break;

                        case "Rectangle3":
                            box.Image = ImageHelp.EditRectangleTool(CustomColor.blue, false);
                            break;

                        case "Rectangle4":
                            box.Image = ImageHelp.EditRectangleTool(CustomColor.Green, false);
                            break;

                        case "Rectangle5":
                            box.Image = ImageHelp.EditRectangleTool(CustomColor.purple, false);
                            break;

                        case "Rectangle6":
                            // Black is drawn selected at startup, unlike in
                            // InitImageEditRectangleTool, so it is the swatch highlighted first.
                            box.Image = ImageHelp.EditRectangleTool(CustomColor.black, true);
                            break;

                        case "Rectangle7":
                            box.Image = ImageHelp.EditRectangleTool(CustomColor.gray, false);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Redraws all seven swatches unselected, so after a caller highlights its own swatch only
        /// that one looks selected.
        /// </summary>
        private void InitImageEditRectangleTool()
        {
            foreach (Control control in this.Controls)
            {
                if (control is PictureBox)
                {
                    PictureBox box = (PictureBox)control;
                    switch (control.Name)
                    {
                        case "Rectangle1":
                            box.Image = ImageHelp.EditRectangleTool(CustomColor.red,false);
                            break;

                        case "Rectangle2":
                            box.Image = ImageHelp.EditRectangleTool(CustomColor.yellow, false);
                            break;

                        case "Rectangle3":
                            box.Image = ImageHelp.EditRectangleTool(CustomColor.blue, false);
                            break;

                        case "Rectangle4":
                            box.Image = ImageHelp.EditRectangleTool(CustomColor.Green, false);
                            break;

                        case "Rectangle5":
                            box.Image = ImageHelp.EditRectangleTool(CustomColor.purple, false);
                            break;

                        case "Rectangle6":
                            box.Image = ImageHelp.EditRectangleTool(CustomColor.black, false);
                            break;

                        case "Rectangle7":
                            box.Image = ImageHelp.EditRectangleTool(CustomColor.gray, false);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Shared handler for the seven swatches, dispatched on control Name: it resets all
        /// swatches, highlights the pressed one, stores its color as LastUsedColor and then
        /// refreshes. A PictureBox with any other name only triggers the refresh.
        /// </summary>
        private void Tools_MouseDown(object sender, MouseEventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            switch (pictureBox.Name)
            {
                case "Rectangle1":
                    InitImageEditRectangleTool();
                    pictureBox.Image = ImageHelp.EditRectangleTool(CustomColor.red,true);
                    DrawObject.LastUsedColor = CustomColor.red;
                    break;

                case "Rectangle2":
                    InitImageEditRectangleTool();
                    pictureBox.Image = ImageHelp.EditRectangleTool(CustomColor.yellow, true);
                    DrawObject.LastUsedColor = CustomColor.yellow;
                    break;

                case "Rectangle3":
                    InitImageEditRectangleTool();
                    pictureBox.Image = ImageHelp.EditRectangleTool(CustomColor.blue, true);
                    DrawObject.LastUsedColor = CustomColor.blue;
                    break;

                case "Rectangle4":
                    InitImageEditRectangleTool();
                    pictureBox.Image = ImageHelp.EditRectangleTool(CustomColor.Green, true);
                    DrawObject.LastUsedColor = CustomColor.Green;
                    break;

                case "Rectangle5":
                    InitImageEditRectangleTool();
                    pictureBox.Image = ImageHelp.EditRectangleTool(CustomColor.purple, true);
                    DrawObject.LastUsedColor = CustomColor.purple;
                    break;

                case "Rectangle6":
                    InitImageEditRectangleTool();
                    pictureBox.Image = ImageHelp.EditRectangleTool(CustomColor.black, true);
                    DrawObject.LastUsedColor = CustomColor.black;
                    break;

                case "Rectangle7":
                    InitImageEditRectangleTool();
                    pictureBox.Image = ImageHelp.EditRectangleTool(CustomColor.gray, true);
                    DrawObject.LastUsedColor = CustomColor.gray;
                    break;
            }
            this.RefreshDraw();
        }

        private void Outline_MouseDown(object sender, MouseEventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            // The image is built from the negated flag before the flag flips, so both end up
            // describing the new state: with true, a false image is drawn and then the flag
            // becomes false.
            pictureBox.Image = ImageHelp.CreateTextDotToolP(!DrawObject.LastIsOutline, GifFm.StatusColors.edit);
            DrawObject.LastIsOutline = !DrawObject.LastIsOutline;
            this.RefreshDraw();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking runs in reverse order of addition: Rectangle7, added last, takes the right edge
        /// first, the others line up leftward and fontstyleButton fills the rest. Worked through:
        /// width 384 minus 1 pixel padding per side leaves 382; seven swatches plus Outline take 8
        /// × 30 = 240 and the size button 72, leaving 382 − 312 = 70 for the font button, matching
        /// its Size. Height 30 minus padding gives 28 for each control, and equal Minimum and
        /// Maximum sizes pin the form at 384 × 30.
        /// </summary>
        private void InitializeComponent()
        {
            this.Rectangle7 = new PictureBox();
            this.Rectangle6 = new PictureBox();
            this.Rectangle5 = new PictureBox();
            this.Rectangle4 = new PictureBox();
            this.Rectangle3 = new PictureBox();
            this.Rectangle2 = new PictureBox();
            this.Rectangle1 = new PictureBox();
            this.fontstyleButton = new ListButton();
            this.fontsizeButton = new ListButton();
            this.Outline = new PictureBox();
            ((ISupportInitialize)this.Rectangle7).BeginInit();
            ((ISupportInitialize)this.Rectangle6).BeginInit();
            ((ISupportInitialize)this.Rectangle5).BeginInit();
            ((ISupportInitialize)this.Rectangle4).BeginInit();
            ((ISupportInitialize)this.Rectangle3).BeginInit();
            ((ISupportInitialize)this.Rectangle2).BeginInit();
            ((ISupportInitialize)this.Rectangle1).BeginInit();
            ((ISupportInitialize)this.Outline).BeginInit();
            base.SuspendLayout();
            this.Rectangle7.BackColor = Color.White;
            this.Rectangle7.Dock = DockStyle.Right;
            this.Rectangle7.Location = new Point(0x161, 1);
            this.Rectangle7.Name = "Rectangle7";
            this.Rectangle7.Size = new Size(30, 0x1c);
            this.Rectangle7.SizeMode = PictureBoxSizeMode.CenterImage;
            this.Rectangle7.TabIndex = 6;
            this.Rectangle7.TabStop = false;
            this.Rectangle7.MouseDown += new MouseEventHandler(this.Tools_MouseDown);
            this.Rectangle6.BackColor = Color.White;
            this.Rectangle6.Dock = DockStyle.Right;
            this.Rectangle6.Location = new Point(0x143, 1);
            this.Rectangle6.Name = "Rectangle6";
            this.Rectangle6.Size = new Size(30, 0x1c);
            this.Rectangle6.SizeMode = PictureBoxSizeMode.CenterImage;
            this.Rectangle6.TabIndex = 5;
            this.Rectangle6.TabStop = false;
            this.Rectangle6.MouseDown += new MouseEventHandler(this.Tools_MouseDown);
            this.Rectangle5.BackColor = Color.White;
            this.Rectangle5.Dock = DockStyle.Right;
            this.Rectangle5.Location = new Point(0x125, 1);
            this.Rectangle5.Name = "Rectangle5";
            this.Rectangle5.Size = new Size(30, 0x1c);
            this.Rectangle5.SizeMode = PictureBoxSizeMode.CenterImage;
            this.Rectangle5.TabIndex = 4;
            this.Rectangle5.TabStop = false;
            this.Rectangle5.MouseDown += new MouseEventHandler(this.Tools_MouseDown);
            this.Rectangle4.BackColor = Color.White;
            this.Rectangle4.Dock = DockStyle.Right;
            this.Rectangle4.Location = new Point(0x107, 1);
            this.Rectangle4.Name = "Rectangle4";
            this.Rectangle4.Size = new Size(30, 0x1c);
            this.Rectangle4.SizeMode = PictureBoxSizeMode.CenterImage;
            this.Rectangle4.TabIndex = 3;
            this.Rectangle4.TabStop = false;
            this.Rectangle4.MouseDown += new MouseEventHandler(this.Tools_MouseDown);
            this.Rectangle3.BackColor = Color.White;
            this.Rectangle3.Dock = DockStyle.Right;
            this.Rectangle3.Location = new Point(0xe9, 1);
            this.Rectangle3.Name = "Rectangle3";
            this.Rectangle3.Size = new Size(30, 0x1c);
            this.Rectangle3.SizeMode = PictureBoxSizeMode.CenterImage;
            this.Rectangle3.TabIndex = 2;
            this.Rectangle3.TabStop = false;
            this.Rectangle3.MouseDown += new MouseEventHandler(this.Tools_MouseDown);
            this.Rectangle2.BackColor = Color.White;
            this.Rectangle2.Dock = DockStyle.Right;
            this.Rectangle2.Location = new Point(0xcb, 1);
            this.Rectangle2.Name = "Rectangle2";
            this.Rectangle2.Size = new Size(30, 0x1c);
            this.Rectangle2.SizeMode = PictureBoxSizeMode.CenterImage;
            this.Rectangle2.TabIndex = 1;
            this.Rectangle2.TabStop = false;
            this.Rectangle2.MouseDown += new MouseEventHandler(this.Tools_MouseDown);
            this.Rectangle1.BackColor = Color.White;
            this.Rectangle1.Dock = DockStyle.Right;
            this.Rectangle1.Location = new Point(0xad, 1);
            this.Rectangle1.Name = "Rectangle1";
            this.Rectangle1.Size = new Size(30, 0x1c);
            this.Rectangle1.SizeMode = PictureBoxSizeMode.CenterImage;
            this.Rectangle1.TabIndex = 0;
            this.Rectangle1.TabStop = false;
            this.Rectangle1.MouseDown += new MouseEventHandler(this.Tools_MouseDown);
            this.fontstyleButton.BackColor = Color.White;
            this.fontstyleButton.Dock = DockStyle.Fill;
            this.fontstyleButton.FlatStyle = FlatStyle.Flat;
            this.fontstyleButton.Font = new Font("微软雅黑", 9.0f);
            this.fontstyleButton.IsBorder = false;
            this.fontstyleButton.ListItems = null;
            this.fontstyleButton.Location = new Point(1, 1);
            this.fontstyleButton.Name = "fontstyleButton";
            this.fontstyleButton.Size = new Size(70, 0x1c);
            this.fontstyleButton.TabIndex = 0;
            this.fontstyleButton.Text = "微软雅黑";
            this.fontstyleButton.UseVisualStyleBackColor = false;
            this.fontsizeButton.BackColor = Color.White;
            this.fontsizeButton.Dock = DockStyle.Right;
            this.fontsizeButton.FlatStyle = FlatStyle.Flat;
            this.fontsizeButton.Font = new Font("微软雅黑", 9f);
            this.fontsizeButton.IsBorder = false;
            this.fontsizeButton.ListItems = null;
            this.fontsizeButton.Location = new Point(0x47, 1);
            this.fontsizeButton.Name = "fontsizeButton";
            this.fontsizeButton.Size = new Size(0x48, 0x1c);
            this.fontsizeButton.TabIndex = 1;
            this.fontsizeButton.Text = "14pt";
            this.fontsizeButton.UseVisualStyleBackColor = false;
            this.Outline.BackColor = Color.White;
            this.Outline.Dock = DockStyle.Right;
            this.Outline.Location = new Point(0x8f, 1);
            this.Outline.Name = "Outline";
            this.Outline.Size = new Size(30, 0x1c);
            this.Outline.SizeMode = PictureBoxSizeMode.CenterImage;
            this.Outline.TabIndex = 2;
            this.Outline.TabStop = false;
            this.Outline.MouseDown += new MouseEventHandler(this.Outline_MouseDown);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackColor = Color.FromArgb(0x1c, 160, 0xe0);
            base.ClientSize = new Size(0x180, 30);
            base.Controls.Add(this.fontstyleButton);
            base.Controls.Add(this.fontsizeButton);
            base.Controls.Add(this.Outline);
            base.Controls.Add(this.Rectangle1);
            base.Controls.Add(this.Rectangle2);
            base.Controls.Add(this.Rectangle3);
            base.Controls.Add(this.Rectangle4);
            base.Controls.Add(this.Rectangle5);
            base.Controls.Add(this.Rectangle6);
            base.Controls.Add(this.Rectangle7);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximumSize = new Size(0x180, 30);
            this.MinimumSize = new Size(0x180, 30);
            base.Name = "FmEdit";
            base.Padding = new Padding(1);
            this.ShowIcon = false;

            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Form2";
            base.TopMost = true;
            base.Load += new EventHandler(this.Form2_Load);
            ((ISupportInitialize)this.Rectangle7).EndInit();
            ((ISupportInitialize)this.Rectangle6).EndInit();
            ((ISupportInitialize)this.Rectangle5).EndInit();
            ((ISupportInitialize)this.Rectangle4).EndInit();
            ((ISupportInitialize)this.Rectangle3).EndInit();
            ((ISupportInitialize)this.Rectangle2).EndInit();
            ((ISupportInitialize)this.Rectangle1).EndInit();
            ((ISupportInitialize)this.Outline).EndInit();
            base.ResumeLayout(false);
        }
    }
}
