/*
 * Progress bar that paints itself as a thin bordered track across the middle third of its height,
 * filled with ForeColor in proportion to where Value lies between Minimum and Maximum. It raises
 * ValueChanged whenever Value is set through this class.
 */
namespace CatchTools
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class ProgressbarEX : ProgressBar
    {
        /// <summary>
        /// Pen color for the track border, read on each paint.
        /// </summary>
        public Color BordColor = Color.FromArgb(0x1c, 160, 0xe0);

        public ProgressbarEX()
        {
            // UserPaint routes all drawing to OnPaint below; the other two styles draw in one
            // buffered pass to avoid flicker.
            base.SetStyle(ControlStyles.UserPaint, true);
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            base.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        public event ValueChangeHandler ValueChanged;

        /// <summary>
        /// Raises ValueChanged with a null sender; with no subscribers it does nothing.
        /// </summary>
        public void Change()
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Hides rather than overrides the base property, so only assignments through a
        /// ProgressbarEX reference raise ValueChanged; writes through a ProgressBar reference,
        /// Increment or PerformStep do not.
        /// </summary>
        public new int Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                base.Value = value;
                this.Change();
            }
        }
        
        /// <summary>
        /// Clamps the offset into the range and rounds up: Minimum 0, Maximum 3, Value 1 gives
        /// 33.3, returned as 34.
        /// </summary>
        private int GetPercentage()
        {
            int maximum = base.Maximum - base.Minimum;
            int num2 = base.Value - base.Minimum;
            if (num2 < 0)
            {
                num2 = 0;
            }
            if (num2 > maximum)
            {
                num2 = maximum;
            }
            return (int)Math.Ceiling(((double)num2 / ((double)maximum)) * 100.0);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle clientRectangle = base.ClientRectangle;
            // Middle third of the client: for 200 × 30 the track spans y 10 to 20 and is 199 wide,
            // so the right border line stays inside the control.
            Rectangle rect = new Rectangle(clientRectangle.X, clientRectangle.Y + (base.Height / 3), clientRectangle.Width - 1, clientRectangle.Height / 3);
            using (SolidBrush brush = new SolidBrush(this.ForeColor))
            {
                using (Pen pen = new Pen(this.BordColor))
                {
                    using (SolidBrush brush2 = new SolidBrush(this.BackColor))
                    {
                        e.Graphics.FillRectangle(brush2, 0, 0, clientRectangle.Width, clientRectangle.Height);
                        // The fill fraction is the range-aware percentage divided by 100.
                        double num = ((double)this.GetPercentage())/((double)100);
                        e.Graphics.DrawRectangle(pen, rect);
                        // Convert.ToInt32 rounds half to even: a 199 wide track at 50% gives 99.5,
                        // which becomes 100.
                        rect.Width = Convert.ToInt32(rect.Width * num);
                        // Moves the fill one pixel right and down so it starts inside the border
                        // line.
                        rect.Offset(1, 1);
                        rect = rect.SizeOffset(-1, -1);
                        e.Graphics.FillRectangle(brush, rect);                        
                    }
                }
            }


        }

        public delegate void ValueChangeHandler(object sender, EventArgs e);
    }
}
