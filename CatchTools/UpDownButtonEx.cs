/*
 * Implements a step-number spinner: UpDownButtonEx combines a TextboxEx with two UpDownButton
 * arrows. The arrows move the number by one within 1–99; the text box filters keys, clamps typed
 * values and pushes its text into the spinner, which hands it to ToolStep.StepNumber through
 * Change(). TextboxEx also redraws a silver single-line border after painting, through the window
 * DC on Windows and on its own surface elsewhere.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// Draws a gray filled triangle over the base button, pointing up or down according to IsUp.
    /// </summary>
    internal class UpDownButton : ListButton
    {
        public bool IsUp { get; set; }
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
                    // The triangle is sized from the clip rectangle: for a 15 by 11 button, up
                    // gives (7,1), (5,8), (10,8) and down gives (7,8), (5,2), (10,2).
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

    /// <summary>
    /// Step-number spinner of the options bar: a TextboxEx holding 1–99 with an up and a down
    /// UpDownButton beside it. Every change of the number goes through Change(), which hands it
    /// to the Step tool as the number of the next step mark.
    /// </summary>
    public class UpDownButtonEx : UserControl, ISupportInitialize
    {
        private TextboxEx textboxEx;
        private UpDownButton upButton;
        private UpDownButton downButton;

        public UpDownButtonEx()
        {
            InitializeComponent();
            // Links the text box back to this control so that its later text changes reach
            // Change(); base.Text then starts at the box's "1".
            textboxEx.init(this);
            base.Text = textboxEx.Text;
        }

        /// <summary>
        /// The number as text. Setting it from outside also shows it in the text box, whose
        /// TextChanged then calls Change().
        /// </summary>
        [Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                // This equality check ends the loop when the text box writes its own text back
                // through this setter.
                if (base.Text == value)
                {
                    return;
                }
                base.Text = value;
                if (textboxEx != null && textboxEx.Text != value)
                {
                    textboxEx.Text = value;
                }
            }
        }

        /// <summary>
        /// Pushes the current number to the Step tool.
        /// </summary>
        public void Change()
        {
            int number;
            // Non-numeric text is ignored and the Step tool keeps its previous number.
            if (int.TryParse(Text, out number))
            {
                ToolStep.StepNumber = number;
            }
        }

        private void Step(int delta)
        {
            int number;
            // Unparsable text counts as 1, so pressing up then shows 2.
            if (!int.TryParse(textboxEx.Text, out number))
            {
                number = 1;
            }
            number += delta;
            // Steps past the range are dropped: down at 1 stays 1, and up at 99 stays 99.
            if (number < 1 || number > 99)
            {
                return;
            }
            // Setting the text raises OnTextChanged, which passes the number on to the spinner and
            // the Step tool.
            textboxEx.Text = number.ToString();
        }

        public void BeginInit()
        {
        }

        /// <summary>
        /// The designer ends its setup here; the Step tool then starts from the shown number.
        /// </summary>
        public void EndInit()
        {
            Change();
        }

        private void InitializeComponent()
        {
            this.textboxEx = new TextboxEx();
            this.upButton = new UpDownButton();
            this.downButton = new UpDownButton();
            this.SuspendLayout();
            // 
            // textboxEx
            // 
            this.textboxEx.BorderStyle = BorderStyle.FixedSingle;
            this.textboxEx.Font = new Font("微软雅黑", 9F);
            this.textboxEx.Location = new Point(2, 6);
            this.textboxEx.MaxLength = 3;
            this.textboxEx.Name = "textboxEx";
            this.textboxEx.Size = new Size(30, 23);
            this.textboxEx.TabIndex = 0;
            this.textboxEx.TextAlign = HorizontalAlignment.Center;
            // 
            // upButton
            // 
            this.upButton.BackColor = Color.White;
            this.upButton.IsUp = true;
            this.upButton.Location = new Point(33, 6);
            this.upButton.Name = "upButton";
            this.upButton.Size = new Size(15, 11);
            this.upButton.TabStop = false;
            this.upButton.Click += (s, e) => Step(1);
            // 
            // downButton
            // 
            this.downButton.BackColor = Color.White;
            this.downButton.IsUp = false;
            this.downButton.Location = new Point(33, 18);
            this.downButton.Name = "downButton";
            this.downButton.Size = new Size(15, 11);
            this.downButton.TabStop = false;
            this.downButton.Click += (s, e) => Step(-1);
            // 
            // UpDownButtonEx
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.textboxEx);
            this.Controls.Add(this.upButton);
            this.Controls.Add(this.downButton);
            this.Name = "UpDownButtonEx";
            this.Size = new Size(50, 35);
            this.ResumeLayout(false);
        }
    }

    internal class TextboxEx : TextBox
    {
        private static int WM_NCPAINT = 0x85;
        private static int WM_ERASEBKGND = 0x14;
        private static int WM_PAINT = 0xF;

        /// <summary>
        /// Null until init() is called; before that, text changes are clamped but not passed on.
        /// </summary>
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
        protected override void OnTextChanged(System.EventArgs e)
        {
            // Values above Max become 99, but 100 itself passes the check. Example: "150" becomes
            // "99" and "0" becomes "1". Each rewrite re-enters this method, which pushes the
            // clamped value, and then the outer call pushes it again.
            int Max = 100;
            if (this.Text != null && this.Text != "")
            {
                //超限设定
                int value;
                if (!int.TryParse(this.Text, out value))
                {
                    // Text that is not a number is left as it is and not passed on.
                    return;
                }
                if (value > Max)
                {
                    this.Text = (Max - 1).ToString();
                }
                if (value < 1)
                {
                    this.Text = (1).ToString();
                }
                if (upDownButtonExT != null)
                {
                    upDownButtonExT.Text = this.Text;
                    upDownButtonExT.Change();
                }
            }
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Only digits and backspace (8) are let through, which is what the parsing
            // above relies on.
            if (e.KeyChar != 8 && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == 0xF || m.Msg == 0x133)
            {
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                {
                    // user32 has no window DC outside Windows: the border goes on the control's
                    // own surface.
                    if (this.BorderStyle == BorderStyle.FixedSingle)
                    {
                        using (Pen p = new Pen(Color.Silver, 1))
                        using (Graphics g = CreateGraphics())
                        {
                            g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
                        }
                    }
                    return;
                }
                // The window DC includes the non-client area, so the rectangle is drawn over the
                // control's own frame.
                IntPtr hDC = GetWindowDC(m.HWnd);
                // If no DC is obtained, nothing is drawn and m.Result keeps what the base handler
                // set.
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
                    g.Dispose();
                }
                m.Result = IntPtr.Zero;
                ReleaseDC(m.HWnd, hDC);
            }

        }


    }
}
