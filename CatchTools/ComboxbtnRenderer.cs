/*
 * A ToolStrip renderer that paints the background white and draws an optional one-pixel border. It
 * fills the hovered, enabled item with the theme colour and sets the text colour to match.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// Flat menu renderer: white background, the hovered item filled in the theme colour
    /// (StaticValue.ThemeColor) with white text, and a thin grey border when isBorder is set.
    /// </summary>
    public class ComboxbtnRenderer : ToolStripRenderer
    {
        /// <summary>
        /// Set once in the constructor; turns the grey border on or off.
        /// </summary>
        private readonly bool isBorder;

        public ComboxbtnRenderer(bool isBorder)
        {
            this.isBorder = isBorder;
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            e.Graphics.Clear(Color.White);
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            if (isBorder)
            {
                using (Pen pen = new Pen(Color.FromArgb(210, 210, 210)))
                {
                    Rectangle rect = e.AffectedBounds;
                    // DrawRectangle covers width+1 by height+1 pixels, so subtracting 1 keeps the
                    // right and bottom edges inside the bounds.
                    e.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                }
            }
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item.Selected && e.Item.Enabled)
            {
                using (SolidBrush brush = new SolidBrush(StaticValue.ThemeColor))
                {
                    // The fill is inset 2 pixels at the sides and 1 pixel at the top and bottom,
                    // leaving a white margin around the highlight.
                    e.Graphics.FillRectangle(brush, new Rectangle(2, 1, e.Item.Width - 4, e.Item.Height - 2));
                }
            }
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            // The text turns white only on the coloured fill. Disabled items stay dark grey even
            // when hovered, because both conditions must be true.
            e.TextColor = e.Item.Selected && e.Item.Enabled ? Color.White : Color.FromArgb(60, 60, 60);
            base.OnRenderItemText(e);
        }
    }
}
