/*
 * Paints a flat bar button: a background that darkens under the mouse, then either a centred
 * separator line or the text in the chosen style and alignment. Each Set method stores a flag and
 * then either refits the width through Fit or repaints. Text and font changes refit too. The hover
 * flag is kept by the mouse enter and leave handlers and read only by OnPaint.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

/// <summary>
/// Flat owner-drawn label/button of the main window's bars, on CatchTools.ListButton: with items,
/// a click drops them down and the chosen item becomes Text (raising TextChanged). A separator
/// draws a thin vertical line instead of its text.
/// </summary>
public class FlatButton : CatchTools.ListButton {
    private bool autoFit;
    private bool bold;
    private bool drawText = true;
    private bool fixedWidth;
    private bool fontSmoothing = true;
    private bool hoverEffect = true;
    private bool separator;
    private bool trimText;
    private bool underline;
    private int maxWidth;
    private bool hover;
    private ToolTip toolTip;

    public void SetAutoFit(bool value) { autoFit = value; Fit(); }
    public void SetBold(bool value) { bold = value; Fit(); Invalidate(); }
    public void SetDrawText(bool value) { drawText = value; Invalidate(); }
    public void SetFixedWidth(bool value) { fixedWidth = value; Fit(); }
    public void SetFontSmoothing(bool value) { fontSmoothing = value; Invalidate(); }
    public void SetHoverEffect(bool value) { hoverEffect = value; Invalidate(); }
    public void SetMaxWidth(int value) { maxWidth = value; Fit(); }
    public void SetSeparator(bool value) { separator = value; Invalidate(); }
    public void SetTrimText(bool value) { trimText = value; Invalidate(); }
    public void SetUnderline(bool value) { underline = value; Invalidate(); }

    public void SetItems(string[] items) {
        ListItems = items;
        // Islist is set only for a non-empty array, so null or an empty array turns the drop-down
        // off.
        Islist = items != null && items.Length > 0;
    }

    public void SetToolTip(string text) {
        // No ToolTip is created for an empty text; once one exists, any text, an empty one too, is
        // passed on to it.
        if (toolTip == null) {
            if (string.IsNullOrEmpty(text)) {
                return;
            }
            toolTip = new ToolTip();
        }
        toolTip.SetToolTip(this, text);
    }

    protected override void OnTextChanged(EventArgs e) {
        // The width is fitted before base raises TextChanged, so handlers already see the new
        // size.
        Fit();
        Invalidate();
        base.OnTextChanged(e);
    }

    protected override void OnFontChanged(EventArgs e) {
        base.OnFontChanged(e);
        Fit();
    }

    protected override void OnMouseEnter(EventArgs e) {
        base.OnMouseEnter(e);
        hover = true;
        Invalidate();
    }

    protected override void OnMouseLeave(EventArgs e) {
        base.OnMouseLeave(e);
        hover = false;
        Invalidate();
    }

    /// <summary>With auto-fit and no fixed width, the width follows the text, up to MaxWidth.</summary>
    private void Fit() {
        if (!autoFit || fixedWidth || separator || Dock == DockStyle.Fill || string.IsNullOrEmpty(Text)) {
            return;
        }
        using (Font font = CreateTextFont()) {
            // Four pixels of slack are added to the measured width. With maxWidth 100, text
            // measuring 120 gives 124, capped to 100; a maxWidth of 0 leaves it uncapped.
            int width = TextRenderer.MeasureText(Text, font).Width + 4;
            if (maxWidth > 0) {
                width = Math.Min(width, maxWidth);
            }
            Width = width;
        }
    }

    /// <summary>
    /// Returns a new Font on each call, which the callers dispose.
    /// </summary>
    private Font CreateTextFont() {
        FontStyle style = Font.Style;
        if (bold) {
            style |= FontStyle.Bold;
        }
        if (underline) {
            style |= FontStyle.Underline;
        }
        return new Font(Font, style);
    }

    protected override void OnPaint(PaintEventArgs e) {
        Graphics g = e.Graphics;
        // A transparent BackColor paints the parent's colour, or white when there is no parent.
        Color back = BackColor.A == 0 ? (Parent != null ? Parent.BackColor : Color.White) : BackColor;
        if (hoverEffect && hover && Enabled) {
            // Each channel drops by 18, never below 0: 240 becomes 222, and 10 becomes 0.
            back = Color.FromArgb(back.A, Math.Max(0, back.R - 18), Math.Max(0, back.G - 18), Math.Max(0, back.B - 18));
        }
        using (SolidBrush brush = new SolidBrush(back)) {
            g.FillRectangle(brush, ClientRectangle);
        }
        if (separator) {
            // The separator spans three fifths of the height, centred: a height of 30 gives a line
            // from y=6 to y=24.
            int h = Height * 3 / 5;
            using (Pen pen = new Pen(Color.FromArgb(210, 210, 210))) {
                g.DrawLine(pen, Width / 2, (Height - h) / 2, Width / 2, (Height + h) / 2);
            }
            return;
        }
        if (!drawText || string.IsNullOrEmpty(Text)) {
            return;
        }
        g.TextRenderingHint = fontSmoothing ? TextRenderingHint.AntiAliasGridFit : TextRenderingHint.SystemDefault;
        using (Font font = CreateTextFont())
        using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
        using (SolidBrush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText)) {
            int h = (int)TextAlign;
            // ContentAlignment uses one bit per cell: left, centre and right are 1, 2 and 4 within
            // each row's hex digit, and the rows sit at 0x1, 0x10 and 0x100. So 0x111 picks the
            // left column and 0x444 the right; MiddleRight (0x40) gives Far and Center.
            format.Alignment = (h & 0x111) != 0 ? StringAlignment.Near : (h & 0x444) != 0 ? StringAlignment.Far : StringAlignment.Center;
            format.LineAlignment = h < 0x10 ? StringAlignment.Near : h < 0x100 ? StringAlignment.Center : StringAlignment.Far;
            format.Trimming = trimText ? StringTrimming.EllipsisCharacter : StringTrimming.None;
            g.DrawString(Text, font, brush, new RectangleF(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical), format);
        }
    }

    protected override void Dispose(bool disposing) {
        if (disposing && toolTip != null) {
            toolTip.Dispose();
            toolTip = null;
        }
        base.Dispose(disposing);
    }
}
