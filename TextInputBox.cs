/*
 * A UserControl that wraps a borderless TextBox filling the control, a grey cue Label placed
 * inside that box, and a left-docked gutter Panel that paints line numbers. Text reads and writes
 * the inner box, and the box's TextChanged is relayed as this control's TextChanged. The setters
 * keep ScrollBars consistent with Multiline, showScrollBar and WordWrap. FitHeight resizes the
 * control only in single-line auto-height mode. Focus changes on the box refresh the cue and the
 * optional focus border.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>Line mode of a TextInputBox.</summary>
public enum InputMode {
    SingleLine,
    Multiline
}

/// <summary>
/// Text editor of the main window's panes: a TextBox with a cue text shown while it is empty, an
/// optional line-number gutter, scroll bar and word wrap. Text is the editor's text.
/// </summary>
public class TextInputBox : UserControl {
    private readonly TextBox box = new TextBox();
    private readonly Label cue = new Label();
    private readonly Panel gutter = new Panel();
    private bool autoHeight;
    private bool highlight;
    private bool showScrollBar = true;
    /// <summary>
    /// Multiline matches the box.Multiline = true set in the constructor.
    /// </summary>
    private InputMode inputMode = InputMode.Multiline;

    public TextInputBox() {
        SuspendLayout();
        box.BorderStyle = BorderStyle.None;
        box.Dock = DockStyle.Fill;
        box.Multiline = true;
        box.WordWrap = true;
        box.ScrollBars = ScrollBars.Vertical;
        // Relaying to OnTextChanged lets subscribers of this control hear typing; the gutter
        // repaints because the line count may have changed.
        box.TextChanged += (s, e) => { UpdateCue(); gutter.Invalidate(); OnTextChanged(e); };
        box.GotFocus += (s, e) => { UpdateCue(); Invalidate(); };
        box.LostFocus += (s, e) => { UpdateCue(); Invalidate(); };
        box.MouseWheel += (s, e) => gutter.Invalidate();
        // Wheel and key moves can scroll the box, so the gutter repaints to keep its numbers
        // aligned with the text.
        box.KeyUp += (s, e) => gutter.Invalidate();
        cue.AutoSize = true;
        cue.ForeColor = Color.Gray;
        cue.BackColor = Color.Transparent;
        cue.Location = new Point(2, 2);
        cue.Visible = false;
        cue.Click += (s, e) => box.Focus();
        // As a child of the box, the cue sits over the text area at (2, 2); clicking it focuses
        // the box, which hides the cue through UpdateCue.
        box.Controls.Add(cue);
        gutter.Dock = DockStyle.Left;
        gutter.Width = 36;
        gutter.BackColor = Color.FromArgb(245, 245, 245);
        gutter.Visible = false;
        gutter.Paint += Gutter_Paint;
        Controls.Add(box);
        // The gutter is added last, so it is at the back of the z-order and is docked first; the
        // box then fills the space left of it.
        Controls.Add(gutter);
        BackColor = Color.White;
        // FitHeight adds this padding's vertical total (4) to the box's preferred height.
        Padding = new Padding(4, 4, 0, 0);
        ResumeLayout(false);
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override string Text {
        get { return box.Text; }
        set { box.Text = value; }
    }

    /// <summary>The inner text box (selection, caret, key handling).</summary>
    public TextBox TextBox {
        get { return box; }
    }

    public void SetAutoHeight(bool value) {
        autoHeight = value;
        FitHeight();
    }

    public void SetCueText(string text) {
        cue.Text = text ?? "";
        UpdateCue();
    }

    public void SetDefaultText(string text) {
        if (text != null) {
            // A null text leaves the current text alone; any other value replaces it and raises
            // TextChanged.
            box.Text = text;
        }
    }

    /// <summary>Highlight draws the control's border in the focus colour while it is being edited.</summary>
    public void SetHighlight(bool value) {
        highlight = value;
        Invalidate();
    }

    public void SetInputMode(InputMode mode) {
        inputMode = mode;
        box.Multiline = mode == InputMode.Multiline;
        box.ScrollBars = box.Multiline && showScrollBar ? ScrollBars.Vertical : ScrollBars.None;
        FitHeight();
    }

    public void SetReadOnly(bool value) {
        box.ReadOnly = value;
        // Setting the colour explicitly keeps a read-only box from taking the grey read-only
        // background.
        box.BackColor = BackColor;
    }

    public void SetShowLineNumbers(bool value) {
        gutter.Visible = value;
    }

    public void SetShowScrollBar(bool value) {
        showScrollBar = value;
        box.ScrollBars = box.Multiline && value ? ScrollBars.Vertical : ScrollBars.None;
    }

    public void SetWordWrap(bool value) {
        box.WordWrap = value;
        if (box.Multiline && showScrollBar) {
            // With wrapping off, lines can run past the width, so a horizontal bar is added as
            // well.
            box.ScrollBars = value ? ScrollBars.Vertical : ScrollBars.Both;
        }
    }

    protected override void OnBackColorChanged(EventArgs e) {
        base.OnBackColorChanged(e);
        box.BackColor = BackColor;
    }

    protected override void OnFontChanged(EventArgs e) {
        base.OnFontChanged(e);
        box.Font = Font;
        cue.Font = Font;
        // PreferredHeight depends on the font, so the height is fitted again.
        FitHeight();
    }

    protected override void OnGotFocus(EventArgs e) {
        base.OnGotFocus(e);
        box.Focus();
    }

    protected override void OnPaint(PaintEventArgs e) {
        base.OnPaint(e);
        // The box's GotFocus and LostFocus invalidate the control, so this border appears and
        // disappears as focus moves.
        if (highlight && box.Focused) {
            using (Pen pen = new Pen(SystemColors.Highlight)) {
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }

    private void FitHeight() {
        if (autoHeight && inputMode == InputMode.SingleLine) {
            // A PreferredHeight of 20 gives a control height of 24.
            Height = box.PreferredHeight + Padding.Vertical;
        }
    }

    private void UpdateCue() {
        // The cue shows only when there is cue text, the box is empty and the box is not focused.
        cue.Visible = cue.Text.Length > 0 && box.TextLength == 0 && !box.Focused;
    }

    private void Gutter_Paint(object sender, PaintEventArgs e) {
        // The first visible line is found from the character nearest the box's top-left corner.
        int first = box.GetLineFromCharIndex(box.GetCharIndexFromPosition(new Point(1, 1)));
        int lineHeight = Math.Max(1, box.Font.Height);
        int count = Math.Max(1, box.Lines.Length);
        for (int line = first, y = box.Top; line < count && y < gutter.Height; line++, y += lineHeight) {
            TextRenderer.DrawText(e.Graphics, (line + 1).ToString(), box.Font, new Rectangle(0, y, gutter.Width - 4, lineHeight), Color.Gray, TextFormatFlags.Right);
        }
    }
}
