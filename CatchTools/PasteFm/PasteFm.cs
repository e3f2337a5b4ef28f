/*
 * Builds a small always-on-top note window that shows text in a multiline box, with a right-click
 * menu to copy, paste, save to a file, close, or toggle topmost. It also has a fixed-size
 * borderless window that the user drags with the left mouse button, and a helper that frames an
 * image by nine-slice drawing of a background resource. FmPasteText scales its designer pixel
 * sizes through PrimaryScreen.DPIValue. It keeps its handle in the shared StaticValue.handles list
 * from Shown until FormClosed. RenderHelper keeps its corner size in one static field, which each
 * image method sets before calling RenderBackground.
 */
using CatchTools.Properties;
using DSkin.DirectUI;
using DSkin.Forms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace CatchTools.PasteFm
{
    /// <summary>
    /// Note window; the designer sizes below are unscaled pixels, and the constructor and Resize
    /// handler convert them with DPIValue.
    /// </summary>
    public class FmPasteText : DSkinForm
    {
        private SaveFileDialog saveFileDialog1;
        private ContextMenuHelp contextMenuHelp1;
        private ToolStripMenuItem 复制文本ToolStripMenuItem;
        private ToolStripMenuItem 复制全部ToolStripMenuItem;
        private ToolStripMenuItem 粘贴文本ToolStripMenuItem;
        private ToolStripMenuItem 保存文本ToolStripMenuItem;
        private ToolStripMenuItem 取消置顶ToolStripMenuItem;
        private ToolStripMenuItem 销毁便签ToolStripMenuItem;
        private DuiTextBox duiTextBox1;
        private DuiGraphics duiGraphics1;
        private DuiLabel duiLabel1;
        private System.ComponentModel.IContainer components = null;

        public FmPasteText()
        {
            InitializeComponent();
            this.Width = PrimaryScreen.DPIValue(this.Width);
            this.Height = PrimaryScreen.DPIValue(this.Height);
            this.duiTextBox1.Width = this.Width - PrimaryScreen.DPIValue(10);
            this.duiTextBox1.Height = this.Height - PrimaryScreen.DPIValue(10);
            this.duiTextBox1.Location = new Point(PrimaryScreen.DPIValue(this.duiTextBox1.Location.X), PrimaryScreen.DPIValue(this.duiTextBox1.Location.Y));
            this.duiGraphics1.Location = new Point(PrimaryScreen.DPIValue(4), PrimaryScreen.DPIValue(this.duiGraphics1.Location.Y));
            this.duiTextBox1.ContextMenuStrip = this.contextMenuHelp1;
            saveFileDialog1 = new SaveFileDialog();
            // Runs before each display of the menu, so the topmost item's caption always matches
            // the current TopMost state.
            this.contextMenuHelp1.Opening += RightCMS_Opening;
            this.contextMenuHelp1.Renderer = new ComboxbtnRenderer(true);
            this.duiTextBox1.Top = this.duiTextBox1.Top + PrimaryScreen.DPIValue(5);
            this.duiTextBox1.Width = this.Width - PrimaryScreen.DPIValue(13);
            this.duiTextBox1.Height = this.Height - PrimaryScreen.DPIValue(35);
            this.duiGraphics1.Width = this.Width - PrimaryScreen.DPIValue(8);
            this.duiLabel1.MouseDown += (arg, e) =>
            {
                this.Close();
            };
            // Keeps the × label 25 scaled pixels in from the right edge; clicking it closes the
            // note.
            this.duiLabel1.Location = new Point(this.Width - PrimaryScreen.DPIValue(25), PrimaryScreen.DPIValue(2));
        }

        private void FmPasteText_Resize(object sender, EventArgs e)
        {
            this.duiTextBox1.Width = this.Width - PrimaryScreen.DPIValue(13);
            this.duiTextBox1.Height = this.Height - PrimaryScreen.DPIValue(35);
            this.duiGraphics1.Width = this.Width - PrimaryScreen.DPIValue(8);
            this.duiLabel1.Location = new Point(this.Width - PrimaryScreen.DPIValue(25), PrimaryScreen.DPIValue(2));
        }

        /// <summary>
        /// Only the caption changes; the item's Name stays "取消置顶ToolStripMenuItem", which
        /// ToolStripMenuItem_Click matches, so toggling works whichever caption is shown.
        /// </summary>
        private void RightCMS_Opening(object sender, CancelEventArgs e)
        {
            if (this.TopMost)
            {
                取消置顶ToolStripMenuItem.Text = "取消置顶";
            }
            else
                取消置顶ToolStripMenuItem.Text = "置顶窗体";
        }
        /// <summary>
        /// Replaces the whole content of the text box; nothing is appended.
        /// </summary>
        public void SendTxt(string str)
        {
            this.duiTextBox1.Text = str; 
        }
        /// <summary>
        /// A double-click closes the note only inside the top strip, 25 scaled pixels high;
        /// double-clicks anywhere lower are ignored.
        /// </summary>
        private void FmPasteString_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Rectangle rect = new Rectangle(0, 0, this.Width, PrimaryScreen.DPIValue(25));
            Point mousepoint = this.PointToClient(MousePosition);
            if (rect.Contains(mousepoint))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Dispatches on the item's Name, not its Text, and has no default case, so renaming an
        /// item's Name in InitializeComponent makes its click do nothing.
        /// </summary>
        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            switch (item.Name)
            {
                case "复制文本ToolStripMenuItem":
                    this.duiTextBox1.Copy();
                    break;
                case "复制全部ToolStripMenuItem":
                    // Selecting everything first makes Copy take the full text, and the selection
                    // stays afterwards.
                    this.duiTextBox1.SelectAll();
                    this.duiTextBox1.Copy();
                    break;
                case "粘贴文本ToolStripMenuItem":
                    this.duiTextBox1.Paste();
                    break;
                case "保存文本ToolStripMenuItem":
                    SaveFile(this.duiTextBox1.Text);
                    break;
                case "销毁便签ToolStripMenuItem":
                    this.Close();
                    break;
                case "取消置顶ToolStripMenuItem":
                    this.TopMost = !this.TopMost;
                    break;
            }
        }
        void SaveFile(string txt)
        {
            // The custom format has no separators, so the loop below removes none of its
            // characters and str ends up equal to time.
            string time = DateTime.Now.ToString("yyyyMMddhhmmss");
            string str = null;
            foreach (char ch in time)
            {
                if ((ch != '/') && (ch != ':') && (ch != ' '))
                    str += ch.ToString();
            }
            saveFileDialog1.Filter = "文本文件| *.txt|所有文件|*.*";
            saveFileDialog1.Title = "保存位置";
            saveFileDialog1.FileName = "文本_" + str;
            saveFileDialog1.FilterIndex = 0;
            // The dialog is shown modally with this note as its owner, after the note is centred
            // through CenterForm.CenterChild.
            this.ShowIcon = false;
            CenterForm.CenterChild(this);
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK) // "确定"按钮被点击
            {
                // Cancelling the dialog writes nothing.
                if (saveFileDialog1.FileName != "") // 文件名不为空  
                {
                    string path = saveFileDialog1.FileName;
                    string mystr = txt;
                    // File.CreateText creates the file or overwrites an existing one and writes
                    // UTF-8.
                    StreamWriter wb = File.CreateText(path);
                    wb.Write(mystr);

                    wb.Flush();
                    wb.Close();

                }
            }
        }
        /// <summary>
        /// The handle is added when the note is first shown and removed in FormClosed, so the
        /// shared list holds the handles of open notes.
        /// </summary>
        private void FmPastColor_Shown(object sender, EventArgs e)
        {
            StaticValue.handles.Add(this.Handle);
        }

        private void FmPastColor_FormClosed(object sender, FormClosedEventArgs e)
        {
            StaticValue.handles.Remove(this.Handle);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The Name strings given to the menu items here must match the case labels in
        /// ToolStripMenuItem_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.duiTextBox1 = new DuiTextBox();
            this.duiGraphics1 = new DuiGraphics();
            this.duiLabel1 = new DuiLabel();
            this.contextMenuHelp1 = new ContextMenuHelp();
            this.复制文本ToolStripMenuItem = new ToolStripMenuItem();
            this.复制全部ToolStripMenuItem = new ToolStripMenuItem();
            this.粘贴文本ToolStripMenuItem = new ToolStripMenuItem();
            this.保存文本ToolStripMenuItem = new ToolStripMenuItem();
            this.销毁便签ToolStripMenuItem = new ToolStripMenuItem();
            this.取消置顶ToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuHelp1.SuspendLayout();
            this.SuspendLayout();
            // 
            // duiTextBox1
            // 
            this.duiTextBox1.AutoSize = false;
            this.duiTextBox1.BackColor = System.Drawing.Color.White;
            this.duiTextBox1.Controls.Add(this.duiTextBox1.InnerScrollBar);
            this.duiTextBox1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.duiTextBox1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.duiTextBox1.Location = new System.Drawing.Point(6, 25);
            this.duiTextBox1.Multiline = true;
            this.duiTextBox1.Name = "duiTextBox1";
            this.duiTextBox1.Size = new System.Drawing.Size(260, 215);
            // 
            // duiGraphics1
            // 
            this.duiGraphics1.AutoSize = false;
            this.duiGraphics1.BackColor = System.Drawing.Color.LightGray;
            this.duiGraphics1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.duiGraphics1.Location = new System.Drawing.Point(0, 25);
            this.duiGraphics1.Name = "duiGraphics1";
            this.duiGraphics1.Size = new System.Drawing.Size(270, 1);
            // 
            // duiLabel1
            // 
            this.duiLabel1.AutoSize = true;
            this.duiLabel1.DesignModeCanResize = false;
            this.duiLabel1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.duiLabel1.Location = new System.Drawing.Point(252, 3);
            this.duiLabel1.Name = "duiLabel1";
            this.duiLabel1.Size = new System.Drawing.Size(18, 24);
            this.duiLabel1.Text = "×";
            // 
            // contextMenuHelp1
            // 
            this.contextMenuHelp1.Items.AddRange(new ToolStripItem[] {
            this.复制文本ToolStripMenuItem,
            this.复制全部ToolStripMenuItem,
            this.粘贴文本ToolStripMenuItem,
            this.保存文本ToolStripMenuItem,
            this.销毁便签ToolStripMenuItem,
            this.取消置顶ToolStripMenuItem});
            this.contextMenuHelp1.Name = "标题";
            this.contextMenuHelp1.ShowImageMargin = false;
            this.contextMenuHelp1.Size = new System.Drawing.Size(100, 136);
            // 
            // 复制文本ToolStripMenuItem
            // 
            this.复制文本ToolStripMenuItem.Name = "复制文本ToolStripMenuItem";
            this.复制文本ToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.复制文本ToolStripMenuItem.Text = "复制文本";
            this.复制文本ToolStripMenuItem.Click += ToolStripMenuItem_Click;
            // 
            // 复制全部ToolStripMenuItem
            // 
            this.复制全部ToolStripMenuItem.Name = "复制全部ToolStripMenuItem";
            this.复制全部ToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.复制全部ToolStripMenuItem.Text = "复制全部";
            this.复制全部ToolStripMenuItem.Click += ToolStripMenuItem_Click;
            // 
            // 粘贴文本ToolStripMenuItem
            // 
            this.粘贴文本ToolStripMenuItem.Name = "粘贴文本ToolStripMenuItem";
            this.粘贴文本ToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.粘贴文本ToolStripMenuItem.Text = "粘贴文本";
            this.粘贴文本ToolStripMenuItem.Click += ToolStripMenuItem_Click;
            // 
            // 保存文本ToolStripMenuItem
            // 
            this.保存文本ToolStripMenuItem.Name = "保存文本ToolStripMenuItem";
            this.保存文本ToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.保存文本ToolStripMenuItem.Text = "保存文本";
            this.保存文本ToolStripMenuItem.Click += ToolStripMenuItem_Click;
            // 
            // 销毁便签ToolStripMenuItem
            // 
            this.销毁便签ToolStripMenuItem.Name = "销毁便签ToolStripMenuItem";
            this.销毁便签ToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.销毁便签ToolStripMenuItem.Text = "销毁便签";
            this.销毁便签ToolStripMenuItem.Click += ToolStripMenuItem_Click;
            // 
            // 取消置顶ToolStripMenuItem
            // 
            this.取消置顶ToolStripMenuItem.Name = "取消置顶ToolStripMenuItem";
            this.取消置顶ToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.取消置顶ToolStripMenuItem.Text = "取消置顶";
            this.取消置顶ToolStripMenuItem.Click += ToolStripMenuItem_Click;
            // 
            // FmPasteText
            // 
            this.ActiveFocus = false;
            this.AllowDrop = false;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = Resources.morepush_pastebg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 10F);
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(270, 240);
            this.ControlBox = false;
            this.DoubleClickMaximized = false;
            this.DragChangeBackImage = false;
            this.DrawIcon = false;
            this.DUIControls.Add(this.duiTextBox1);
            this.DUIControls.Add(this.duiGraphics1);
            this.DUIControls.Add(this.duiLabel1);
            this.EnableAnimation = false;
            this.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.ForeColor = System.Drawing.Color.DarkGray;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmPasteText";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.ShadowColor = System.Drawing.Color.DarkGray;
            this.ShadowWidth = 4;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowSystemButtons = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.SudokuDrawBackImage = true;
            this.SudokuPartitionWidth = new System.Windows.Forms.Padding(10);
            this.SystemButtonsGap = 5;
            this.SystemButtonsOffset = new System.Drawing.Point(15, 22);
            this.Text = "便签";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FmPastColor_FormClosed);
            this.Shown += new System.EventHandler(this.FmPastColor_Shown);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.FmPasteString_MouseDoubleClick);
            this.Resize += new System.EventHandler(this.FmPasteText_Resize);
            this.contextMenuHelp1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
    /// <summary>
    /// Fixed-size borderless window; MoveMode is None, so moving it relies on the mouse overrides
    /// below.
    /// </summary>
    public class DskinPaste : DSkinForm
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DskinPaste
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(234, 159);
            this.DoubleClickMaximized = false;
            this.DragChangeBackImage = false;
            this.EnableAnimation = false;
            this.MoveMode = MoveModes.None;
            this.Name = "DskinPaste";
            this.ShadowColor = System.Drawing.Color.Silver;
            this.ShadowWidth = 3;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "";
            this.ResumeLayout(false);

        }
        /// <summary>
        /// True only from a left-button press until the button is released or the window loses
        /// focus.
        /// </summary>
        private bool leftFlag;  //标签是否为左键
        private Point mouseOff; //鼠标移动位置变量
        private System.ComponentModel.IContainer components = null;
        public DskinPaste()
        {
            InitializeComponent();
            // Clearing the flag on LostFocus keeps a release that happens outside the window from
            // leaving the drag active.
            this.LostFocus += (a, b) =>
            {
                this.leftFlag = false;
            };
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)    //窗体拖动
            {
                // Stores the negated press point. For a press at (30,12), a later screen mouse
                // position of (500,300) puts Location at (470,288), so the grabbed point stays
                // under the cursor.
                mouseOff = new Point(-e.X, -e.Y); //得到变量的值
                leftFlag = true;                  //点击左键按下时标注为true;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (leftFlag)
            {
                Point mouseSet = Control.MousePosition;
                mouseSet.Offset(mouseOff.X, mouseOff.Y);
                Location = mouseSet;
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (leftFlag)
            {
                leftFlag = false;//释放鼠标后标注为false;
            }
            base.OnMouseUp(e);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
    /// <summary>
    /// Draws a resource image as a stretched frame behind a given image, making a padded copy.
    /// </summary>
    class RenderHelper
    {
        /// <summary>
        /// Corner size in pixels, shared by all calls; RenderBackground uses whichever value was
        /// set last, starting at 38.
        /// </summary>
        private static int sizenum = 38;
        /// <summary>
        /// 给图片添加阴影
        /// </summary>
        public static Image ImageAddshadow(Image image)
        {
            // A 200x100 image gives a 220x120 bitmap with 38-pixel corners and a 144x44 centre;
            // the image is drawn at (10,8), so it sits 2 pixels higher than centred.
            sizenum = 38;
            Size bitmapSize = new Size(image.Width + 20, image.Height + 20);
            Bitmap bitmap = new Bitmap(bitmapSize.Width, bitmapSize.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                RenderBackground(g, Resources.shadow, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                g.DrawImage(image, new Point(10, 8));
            }
            return bitmap;
        }
        public static Image ImageAddshadowFm(Image image)
        {
            // Uses 10-pixel corners and 4 pixels of padding on each side, and draws the image at
            // (4,4) so it is exactly centred.
            sizenum = 10;
            Size bitmapSize = new Size(image.Width + 8, image.Height + 8);
            Bitmap bitmap = new Bitmap(bitmapSize.Width, bitmapSize.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                RenderBackground(g, Resources.morepush_bg, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                g.DrawImage(image, new Point(4, 4));
            }
            return bitmap;
        }
        /// <summary>
        /// Nine-slice drawing: the four corners are copied at their own size, each edge is
        /// stretched along one axis, and the centre is stretched along both. The source image
        /// should be at least twice sizenum in each dimension.
        /// </summary>
        public static void RenderBackground(Graphics g, Image img, Rectangle rect)
        {
            g.DrawImage(img, new Rectangle(rect.X, rect.Y, sizenum, sizenum), new Rectangle(0, 0, sizenum, sizenum), GraphicsUnit.Pixel);
            g.DrawImage(img, new Rectangle(rect.Right - sizenum, rect.Y, sizenum, sizenum), new Rectangle(img.Width - sizenum, 0, sizenum, sizenum), GraphicsUnit.Pixel);
            g.DrawImage(img, new Rectangle(rect.X, rect.Bottom - sizenum, sizenum, sizenum), new Rectangle(0, img.Height - sizenum, sizenum, sizenum), GraphicsUnit.Pixel);
            g.DrawImage(img, new Rectangle(rect.Right - sizenum, rect.Bottom - sizenum, sizenum, sizenum), new Rectangle(img.Width - sizenum, img.Height - sizenum, sizenum, sizenum), GraphicsUnit.Pixel);

            // The edges are drawn from cut pieces: libgdiplus draws a source rectangle stretched
            // along one axis only at its own size. Nearest pixels keep the pieces' ends unblended.
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            // These settings stay on g after this method returns, and they also apply to the
            // centre draw below.
            g.PixelOffsetMode = PixelOffsetMode.Half;
            // Copies the source strip into its own bitmap, draws that bitmap stretched to the
            // target, then disposes it; the cast requires img to be a Bitmap.
            void DrawEdge(Rectangle from, Rectangle to) { using (Bitmap piece = ((Bitmap)img).Clone(from, img.PixelFormat)) g.DrawImage(piece, to); }
            DrawEdge(new Rectangle(0, sizenum, sizenum, img.Height - sizenum * 2), new Rectangle(rect.X, rect.Y + sizenum, sizenum, rect.Height - sizenum * 2));
            DrawEdge(new Rectangle(sizenum, 0, img.Width - sizenum * 2, sizenum), new Rectangle(rect.X + sizenum, rect.Y, rect.Width - sizenum * 2, sizenum));
            DrawEdge(new Rectangle(img.Width - sizenum, sizenum, sizenum, img.Height - sizenum * 2), new Rectangle(rect.Right - sizenum, rect.Y + sizenum, sizenum, rect.Height - sizenum * 2));
            DrawEdge(new Rectangle(sizenum, img.Height - sizenum, img.Width - sizenum * 2, sizenum), new Rectangle(rect.X + sizenum, rect.Bottom - sizenum, rect.Width - sizenum * 2, sizenum));

            // The centre draw uses the same source-rectangle form as the corners and is stretched
            // both ways to fill what the frame leaves.
            g.DrawImage(img, new Rectangle(rect.X + sizenum, rect.Y + sizenum, rect.Width - sizenum * 2, rect.Height - sizenum * 2), new Rectangle(sizenum, sizenum, img.Width - sizenum * 2, img.Height - sizenum * 2), GraphicsUnit.Pixel);
        }
    }
}
