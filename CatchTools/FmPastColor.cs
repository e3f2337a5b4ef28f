/*
 * Shows a colour-card bitmap in a borderless, topmost skinned window centred on the primary
 * screen. The picture box fills the window inside its 4-pixel padding and takes the mouse presses:
 * a single left click drags the window, and the second click of a double-click closes it. The
 * context menu copies the colour text held in ColorValue, toggles topmost or closes the window.
 * The label of the topmost item is refreshed each time the menu opens. The window handle stays in
 * StaticValue.handles from Shown until FormClosed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Forms;

namespace CatchTools
{
    /// <summary>
    /// 颜色贴图窗体: the colour card (RunCatch.CreatColorPanel) pinned on the screen. A click drags
    /// it, a double-click or Esc closes it; the menu copies the RGB or HEX text that RunCatch.Paste
    /// left in ColorValue.
    /// </summary>
    public class FmPastColor : DSkinForm
    {
        private IContainer components = null;
        private ContextMenuHelp contextMenuHelp1;
        private ToolStripMenuItem 复制RGBToolStripMenuItem;
        private ToolStripMenuItem 复制HEXToolStripMenuItem;
        private ToolStripMenuItem 取消置顶ToolStripMenuItem;
        private ToolStripMenuItem 销毁贴图ToolStripMenuItem;
        private DSkin.DirectUI.DuiPictureBox duiPictureBox1;

        public FmPastColor(Bitmap bitmap)
        {
            this.InitializeComponent();
            // This runs before each showing, so the toggle item's label always matches the current
            // TopMost.
            this.contextMenuHelp1.Opening += new CancelEventHandler(this.RightCMS_Opening);
            this.contextMenuHelp1.Renderer = new ComboxbtnRenderer(true);
            this.duiPictureBox1.Image = bitmap;
            // A single left click starts a drag, the second click of a double-click closes.
            this.duiPictureBox1.MouseDown += delegate (object a, DSkin.DirectUI.DuiMouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left && e.Clicks == 1)
                {
                    base.MoveForm();
                }
                else if (e.Button == MouseButtons.Left)
                {
                    this.Close();
                }
            };
            // The card sits inside a 4-pixel frame, centred on the primary screen.
            this.ClientSize = new Size(bitmap.Width + 8, bitmap.Height + 8);
            // This halves the free space in whole pixels, so a window 158 wide on a screen 1920
            // wide gets Left 881.
            this.Left = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
            this.Top = (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2;
        }

        private void RightCMS_Opening(object sender, CancelEventArgs e)
        {
            // The label names what a click will do: 取消置顶 while the window is topmost, 置顶窗体
            // otherwise.
            if (this.TopMost)
            {
                this.取消置顶ToolStripMenuItem.Text = "取消置顶";
            }
            else
                this.取消置顶ToolStripMenuItem.Text = "置顶窗体";
        }

        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tms = (ToolStripMenuItem)sender;
            // All four menu items share this handler and are told apart by Name. An item renamed
            // in InitializeComponent needs its case changed here too.
            switch (tms.Name)
            {
                case "复制RGBToolStripMenuItem":
                    Clipboard.SetText(ColorValue.colorRgb);
                    break;
                case "复制HEXToolStripMenuItem":
                    Clipboard.SetText(ColorValue.colorHex);
                    break;
                case "取消置顶ToolStripMenuItem":
                    // This flips TopMost rather than only clearing it, which matches the label
                    // RightCMS_Opening chose.
                    this.TopMost = !this.TopMost;
                    break;
                case "销毁贴图ToolStripMenuItem":
                    this.Close();
                    break;
            }
        }

        private void FmPastColor_Shown(object sender, EventArgs e)
        {
            // The handle is added after the window is shown, and FmPastColor_FormClosed removes
            // the same value.
            StaticValue.handles.Add(this.Handle);
        }

        private void FmPastColor_FormClosed(object sender, FormClosedEventArgs e)
        {
            StaticValue.handles.Remove(this.Handle);
        }

        /// <summary>
        /// A double-click on the 4-pixel padding around the picture box reaches the form itself and
        /// also closes it.
        /// </summary>
        private void FmPastColor_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Close();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyData includes modifiers, so Shift+Esc or Ctrl+Esc does not close the window.
            if (e.KeyData == Keys.Escape)
            {
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.duiPictureBox1 = new DSkin.DirectUI.DuiPictureBox();
            this.contextMenuHelp1 = new CatchTools.ContextMenuHelp(this.components);
            this.复制RGBToolStripMenuItem = new ToolStripMenuItem();
            this.复制HEXToolStripMenuItem = new ToolStripMenuItem();
            this.取消置顶ToolStripMenuItem = new ToolStripMenuItem();
            this.销毁贴图ToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuHelp1.SuspendLayout();
            this.SuspendLayout();
            // 
            // duiPictureBox1
            // 
            this.duiPictureBox1.AutoSize = false;
            this.duiPictureBox1.Dock = DockStyle.Fill;
            this.duiPictureBox1.Location = new Point(4, 4);
            this.duiPictureBox1.Name = "duiPictureBox1";
            this.duiPictureBox1.Size = new Size(150, 60);
            this.duiPictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            // 
            // contextMenuHelp1
            // 
            this.contextMenuHelp1.Items.AddRange(new ToolStripItem[] {
            this.复制RGBToolStripMenuItem,
            this.复制HEXToolStripMenuItem,
            this.取消置顶ToolStripMenuItem,
            this.销毁贴图ToolStripMenuItem});
            this.contextMenuHelp1.Name = "contextMenuHelp1";
            this.contextMenuHelp1.ShowImageMargin = false;
            this.contextMenuHelp1.Size = new Size(100, 92);
            // 
            // 复制RGBToolStripMenuItem
            // 
            this.复制RGBToolStripMenuItem.Name = "复制RGBToolStripMenuItem";
            this.复制RGBToolStripMenuItem.Size = new Size(99, 22);
            this.复制RGBToolStripMenuItem.Text = "复制RGB";
            this.复制RGBToolStripMenuItem.Click += new EventHandler(this.ToolStripMenuItem_Click);
            // 
            // 复制HEXToolStripMenuItem
            // 
            this.复制HEXToolStripMenuItem.Name = "复制HEXToolStripMenuItem";
            this.复制HEXToolStripMenuItem.Size = new Size(99, 22);
            this.复制HEXToolStripMenuItem.Text = "复制HEX";
            this.复制HEXToolStripMenuItem.Click += new EventHandler(this.ToolStripMenuItem_Click);
            // 
            // 取消置顶ToolStripMenuItem
            // 
            this.取消置顶ToolStripMenuItem.Name = "取消置顶ToolStripMenuItem";
            this.取消置顶ToolStripMenuItem.Size = new Size(99, 22);
            this.取消置顶ToolStripMenuItem.Text = "取消置顶";
            this.取消置顶ToolStripMenuItem.Click += new EventHandler(this.ToolStripMenuItem_Click);
            // 
            // 销毁贴图ToolStripMenuItem
            // 
            this.销毁贴图ToolStripMenuItem.Name = "销毁贴图ToolStripMenuItem";
            this.销毁贴图ToolStripMenuItem.Size = new Size(99, 22);
            this.销毁贴图ToolStripMenuItem.Text = "销毁贴图";
            this.销毁贴图ToolStripMenuItem.Click += new EventHandler(this.ToolStripMenuItem_Click);
            // 
            // FmPastColor
            // 
            this.ActiveFocus = false;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.BackgroundImage = global::CatchTools.Properties.Resources.morepush_bg;
            this.BackgroundImageLayout = ImageLayout.None;
            this.BorderWidth = 0;
            this.CanResize = false;
            this.ClientSize = new Size(158, 68);
            this.ContextMenuStrip = this.contextMenuHelp1;
            this.ControlBox = false;
            this.DoubleClickMaximized = false;
            this.DragChangeBackImage = false;
            this.DrawIcon = false;
            this.DUIControls.Add(this.duiPictureBox1);
            this.EnableAnimation = false;
            this.Font = new Font("微软雅黑", 10F);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmPastColor";
            this.Padding = new Padding(4);
            this.ShadowColor = Color.DarkGray;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowSystemButtons = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.Manual;
            this.SudokuDrawBackImage = true;
            this.SudokuPartitionWidth = new Padding(10);
            this.Text = "";
            this.TopMost = true;
            this.FormClosed += new FormClosedEventHandler(this.FmPastColor_FormClosed);
            this.Shown += new EventHandler(this.FmPastColor_Shown);
            this.MouseDoubleClick += new MouseEventHandler(this.FmPastColor_MouseDoubleClick);
            this.contextMenuHelp1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
