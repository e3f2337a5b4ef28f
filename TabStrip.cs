/*
 * A PictureBox that works as a clickable drop-down label. It paints a faint shade while hovered,
 * then either its Image or its centred Text, and on click fills a ContextMenuStrip from the item
 * list and shows it under itself. The setters store an option and then either recompute the width
 * through Fit or repaint. The menu is created once on the first click, refilled on every click
 * after that, and disposed with the control.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

/// <summary>
/// Title-bar menu drawn as a picture (its image, or else its Text): a click drops its items
/// down, and choosing one raises ItemSelected with SelectedItem set.
/// </summary>
public class TabStrip : PictureBox {
    private string[] items = new string[0];
    private bool autoFit;
    private bool fontSmoothing = true;
    private bool trimText;
    private int maxWidth;
    private bool hover;
    private ContextMenuStrip menu;

    /// <summary>Raised when an item of the drop-down is chosen.</summary>
    public event EventHandler ItemSelected;

    /// <summary>The item chosen last.</summary>
    public string SelectedItem { get; private set; }

    public TabStrip() {
        Cursor = Cursors.Hand;
    }

    public void SetAutoFit(bool value) { autoFit = value; Fit(); }
    public void SetFontSmoothing(bool value) { fontSmoothing = value; Invalidate(); }
    /// <summary>
    /// A null list becomes an empty array, so OnClick's Length check never sees null; the new items
    /// appear on the next click, because the menu is rebuilt each time.
    /// </summary>
    public void SetItems(string[] value) { items = value ?? new string[0]; }
    public void SetMaxWidth(int value) { maxWidth = value; Fit(); }
    public void SetTrimText(bool value) { trimText = value; Invalidate(); }

    /// <summary>
    /// Sets the width only for auto-fitted text drawn by this control, not for an image or a
    /// Fill-docked strip. Text measuring 80 px gives 84; a maxWidth of 60 caps that at 60, and a
    /// maxWidth of 0 means no cap.
    /// </summary>
    private void Fit() {
        if (!autoFit || Image != null || Dock == DockStyle.Fill || string.IsNullOrEmpty(Text)) {
            return;
        }
        int width = TextRenderer.MeasureText(Text, Font).Width + 4;
        Width = maxWidth > 0 ? Math.Min(width, maxWidth) : width;
    }

    protected override void OnTextChanged(EventArgs e) {
        base.OnTextChanged(e);
        // Fit runs before Invalidate so the repaint uses the new width.
        Fit();
        Invalidate();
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

    protected override void OnClick(EventArgs e) {
        base.OnClick(e);
        // With no items, a click shows nothing.
        if (items.Length == 0) {
            return;
        }
        if (menu == null) {
            menu = new ContextMenuStrip();
            menu.ShowImageMargin = false;
        }
        // Clearing first stops items from earlier clicks piling up; the font is copied on each
        // click so font changes reach the menu.
        menu.Items.Clear();
        menu.Font = Font;
        foreach (string item in items) {
            menu.Items.Add(item, null, (s, a) => {
                // SelectedItem is set before the event is raised, so handlers can read it.
                SelectedItem = ((ToolStripItem)s).Text;
                ItemSelected?.Invoke(this, EventArgs.Empty);
            });
        }
        // The menu opens just below the control's bottom-left corner.
        menu.Show(this, new Point(0, Height));
    }

    protected override void OnPaint(PaintEventArgs pe) {
        if (hover) {
            // The shade is painted before base.OnPaint, so the image is drawn over it.
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(24, Color.Black))) {
                pe.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }
        base.OnPaint(pe);
        if (Image != null || string.IsNullOrEmpty(Text)) {
            return;
        }
        pe.Graphics.TextRenderingHint = fontSmoothing ? TextRenderingHint.AntiAliasGridFit : TextRenderingHint.SystemDefault;
        using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
        using (SolidBrush brush = new SolidBrush(ForeColor)) {
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            // NoWrap keeps the text on one line; with trimText, text that overflows ends in an
            // ellipsis instead of being clipped.
            format.Trimming = trimText ? StringTrimming.EllipsisCharacter : StringTrimming.None;
            pe.Graphics.DrawString(Text, Font, brush, ClientRectangle, format);
        }
    }

    protected override void Dispose(bool disposing) {
        if (disposing && menu != null) {
            menu.Dispose();
            menu = null;
        }
        base.Dispose(disposing);
    }
}
