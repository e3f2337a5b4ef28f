using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CatchTools
{
    internal class UpDownButton : ListButton
    {
        public bool IsUp { get; set; }
        /// <summary>
        /// The triangle is sized from the clip rectangle. At 12×9 the up arrow has its apex at
        /// (6,1) and its base at (4,6)–(8,6).
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            using (SolidBrush brush = new SolidBrush(Color.Gray))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                Point[] point = new Point[3];
                if (IsUp)
                {
                    point[0] = new Point(e.ClipRectangle.Width / 2, 1);
                    point[1] = new Point(e.ClipRectangle.Width / 3, e.ClipRectangle.Height - 3);
                    point[2] = new Point(e.ClipRectangle.Width * 2 / 3, e.ClipRectangle.Height - 3);
                }
                else
                {
                    point[0] = new Point(e.ClipRectangle.Width / 2, e.ClipRectangle.Height - 3);
                    point[1] = new Point(e.ClipRectangle.Width / 3, 2);
                    point[2] = new Point(e.ClipRectangle.Width * 2 / 3, 2);
                }
                g.FillPolygon(brush, point);
            }
        }
    }

    internal class TextboxEx : TextBox
    {
        private static int WM_NCPAINT = 0x85;
        private static int WM_ERASEBKGND = 0x14;
        private static int WM_PAINT = 0xF;

        private UpDownButtonEx upDownButtonExT;
        [DllImport("user32.dll")]
        private static extern IntPtr GetDCEx(IntPtr hwnd, IntPtr hrgnclip, uint fdwOptions);
        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hwnd, IntPtr hDC);
        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);
        Color borderColor = Color.Gray;
        public TextboxEx()
        {
            this.Text = 1.ToString();
        }
        public void init(UpDownButtonEx upDownButtonEx)
        {
            upDownButtonExT = upDownButtonEx;
            this.Text = 1.ToString();
        }
        /// <summary>
        /// Keeps the value in 1–99 by replacing it, except that exactly 100 is kept. The
        /// replacement re-enters this method once and then passes. The base is not called, so
        /// TextChanged handlers are not raised.
        /// </summary>
        protected override void OnTextChanged(System.EventArgs e)
        {
            int Max = 100;
            if (this.Text != null && this.Text != "")
            {
                //超限设定
                if (int.Parse(this.Text) > Max)
                {
                    this.Text = (Max - 1).ToString();
                }
                if (int.Parse(this.Text) < 1)
                {
                    this.Text = (1).ToString();
                }
                // Mirrors the value into the linked button set by init. Before init nothing is
                // updated.
                if (upDownButtonExT != null)
                {
                    upDownButtonExT.Text = this.Text;
                    upDownButtonExT.Change();
                }
            }
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Only digits and backspace (8) are let through, which is what the int.Parse calls
            // above rely on.
            if (e.KeyChar != 8 && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // 0xF is WM_PAINT and 0x133 is WM_CTLCOLOREDIT. The border is drawn after default
            // painting on the window DC, so it sits on top and covers the non-client edge.
            if (m.Msg == 0xF || m.Msg == 0x133)
            {
                IntPtr hDC = GetWindowDC(m.HWnd);
                if (hDC.ToInt32() == 0)
                {
                    return;
                }
                //画自定义控件
                if (this.BorderStyle == BorderStyle.FixedSingle)
                {
                    Pen p = new Pen(Color.Silver, 1);
                    Graphics g = Graphics.FromHdc(hDC);
                    g.SmoothingMode = SmoothingMode.HighSpeed;
                    g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
                    p.Dispose();
                }
                m.Result = IntPtr.Zero;
                ReleaseDC(m.HWnd, hDC);
            }

        }


    }
}
