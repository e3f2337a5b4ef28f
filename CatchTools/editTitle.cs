/*
 * Shows a small, always-on-top, borderless layered window that draws a circle with crossing lines
 * on a nearly transparent square and uses it as a drag handle. On Load, CreateClose draws the
 * image and sizes the form to it, and SetBits pushes the image to the screen with per-pixel alpha
 * through UpdateLayeredWindow. A mouse press hands the drag to Windows as a title-bar move. Each
 * resulting LocationChanged moves the linked GifFm so that its center stays on this window's
 * center.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;


namespace CatchTools
{
    public class EditTitle : Form
    {
        /// <summary>
        /// Form that follows this handle; when it is null, moving the handle moves nothing else.
        /// </summary>
        private GifFm _gifFm;
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);


        /// <summary>
        /// Side length in pixels of the square image and of the window. It must be set before Load,
        /// since CreateClose reads it then.
        /// </summary>
        public int SizeValue = 30;
        private System.ComponentModel.IContainer components = null;
        public EditTitle(GifFm gifFm)
        {
            _gifFm = gifFm;
            InitializeComponent();
            this.Cursor = CursorEx.Move;
        }

        /// <param name="bitmap">
        /// 必须是32位带Alhpa通道的图片
        /// </param>
        public void SetBits(Bitmap bitmap)
        {
            // A Bitmap made with new Bitmap(w, h) defaults to 32bpp ARGB and passes this check.
            if (!Image.IsCanonicalPixelFormat(bitmap.PixelFormat) || !Image.IsAlphaPixelFormat(bitmap.PixelFormat))
            {
                throw new ApplicationException("图片必须是32位带Alhpa通道的图片。");
            }

            IntPtr oldBits = IntPtr.Zero;
            IntPtr screenDC = HelpWin32.GetDC(IntPtr.Zero);
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr memDc = HelpWin32.CreateCompatibleDC(screenDC);

            try
            {
                HelpWin32.Point topLoc = new HelpWin32.Point(Left, Top);
                HelpWin32.Size bitMapSize = new HelpWin32.Size(bitmap.Width, bitmap.Height);
                HelpWin32.BLENDFUNCTION blendFunc = new HelpWin32.BLENDFUNCTION();
                HelpWin32.Point srcLoc = new HelpWin32.Point(0, 0);

                // Pixels are kept with their alpha, over a fully transparent black background.
                hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
                oldBits = HelpWin32.SelectObject(memDc, hBitmap);

                blendFunc.BlendOp = HelpWin32.AC_SRC_OVER;
                blendFunc.SourceConstantAlpha = 255;
                blendFunc.AlphaFormat = HelpWin32.AC_SRC_ALPHA;
                blendFunc.BlendFlags = 0;

                // Draws the bitmap at the form's current top-left, blended by its own alpha. This
                // needs the layered extended style that CreateParams adds. Any exception in this
                // block is swallowed.
                HelpWin32.UpdateLayeredWindow(Handle, screenDC, ref topLoc, ref bitMapSize, memDc, ref srcLoc, 0, ref blendFunc, HelpWin32.ULW_ALPHA);
            }
            catch
            {
            }
            finally
            {
                if (hBitmap != IntPtr.Zero)
                {
                    // The previous object is selected back into the memory DC before the bitmap is
                    // deleted, so the bitmap is no longer in use when it is freed.
                    HelpWin32.SelectObject(memDc, oldBits);
                    HelpWin32.DeleteObject(hBitmap);
                }
                HelpWin32.ReleaseDC(IntPtr.Zero, screenDC);
                HelpWin32.DeleteDC(memDc);
            }
        }

        public Image getimage(string dirpath)
        {
            // The bytes are read in full first, so the returned Image does not keep the file open.
            Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(dirpath)));
            return image;
        }

        private void CustomLoading_Load(object sender, EventArgs e)
        {
            SetBits((Bitmap)CreateClose());
        }

        public Image CreateClose()
        {
            Rectangle rectangle = ClientRectangle;
            Bitmap bitmap = new Bitmap(SizeValue, SizeValue);
            // Locks the form to the bitmap size, which is 30×30 with the default SizeValue, so the
            // window cannot be resized.
            MinimumSize = MaximumSize = Size = bitmap.Size;
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                using(SolidBrush b= new SolidBrush(GifFm.StatusColors.normal))
                {
                    using (Pen p = new Pen(GifFm.StatusColors.normal, 1f))
                    {
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        // Fills the background with alpha 1 instead of 0, so the area looks empty
                        // but still gets mouse input, which fully transparent layered pixels would
                        // not.
                        g.FillRectangle(new SolidBrush(Color.FromArgb(1, 0, 0, 1)), rectangle);
                        // With SizeValue 30, the center is (15,15).
                        var Center = new System.Drawing.Point(bitmap.Width / 2, bitmap.Height / 2);
                                                ImageHelp.DrawEllipseCenter(g, p, Center, 8);
                        ImageHelp.DrawRowLineCenter(g, p, Center, 15);
                        ImageHelp.DrawColumnLineCenter(g, p, Center, 15);
                    }
                }

            }
            return bitmap;
        }

        #region

        /// <summary>
        /// Releasing capture and then sending a system move command lets Windows drag the form like
        /// a title bar. LocationChanged fires as the form moves.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            const int WM_SYSCOMMAND = 274;
            // 标识拖动
            const int SC_MOVE = 61456;
            const int HTCAPTION = 2;
            //释放鼠标
            ReleaseCapture();
            // 发送消息
            SendMessage(Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
        }

        /// <summary>
        /// Centers the text both across and down within rect, with anti-aliasing.
        /// </summary>
        protected void Drawtext(Graphics g, string text, Font font, Color textColor, Rectangle rect)
        {
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            using (StringFormat format = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            })
            {
                using (Brush brush = new SolidBrush(textColor))
                {
                    g.DrawString(text, font, brush, rect, format);
                }
            }
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams pram = base.CreateParams;
                pram.Style = pram.Style |= 131072;
                pram.ClassStyle = pram.ClassStyle | 512;
                if (!this.DesignMode)
                {
                    // Layering is left off in the designer and added only at run time.
                    pram.ExStyle = pram.ExStyle |= 524288; //WS_EX_LAYERED
                }

                return pram;
            }
        }

        #endregion


        private void EditTitle_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void EditTitle_LocationChanged(object sender, EventArgs e)
        {
            if (_gifFm != null)
            {
                // Aligns the two centers. For example, with Left 100, SizeValue 30 and a GifFm
                // width of 200, this gives 100 − 100 + 15 = 15, so the GifFm's center is at 115,
                // the same as this form's center at 100 + 15.
                var centerx = this.Left - _gifFm.Width / 2 + this.SizeValue / 2;
                var top = this.Top - _gifFm.Height / 2 + this.SizeValue / 2;
                _gifFm.Location = new Point(centerx, top);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(38, 37);
            this.ForeColor = System.Drawing.Color.Aqua;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "EditTitle";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "CustomLoading";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CustomLoading_Load);
            this.LocationChanged += new System.EventHandler(this.EditTitle_LocationChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.EditTitle_MouseMove);
            this.ResumeLayout(false);

        }


        #endregion
    }
}
