/*
 * Gives a borderless window its own chrome: a white title panel with close, maximise and minimise
 * boxes painted on demand, dragging and double-click maximising through that panel, a border line
 * with an optional fading halo, and an optional fade-in on load. TitleBoxStyle holds the colours,
 * corner radius and glyph size a box paints with. InitBox wires each box's hover and press state
 * into closures, and the box draws its glyph only when it has no visible image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

/// <summary>
/// Colours and shape of a title-bar box (close, minimise) of SkinnedForm.
/// </summary>
[TypeConverter(typeof(ExpandableObjectConverter))]
public class TitleBoxStyle {
    /// <summary>
    /// Transparent by default, so no hover background is painted until a colour with alpha above
    /// zero is set.
    /// </summary>
    public Color HoverBackColor { get; set; } = Color.Transparent;
    public Color HoverColor { get; set; } = Color.Gray;
    public Color NormalColor { get; set; } = Color.Silver;
    public Color PressColor { get; set; } = Color.White;
    public int Radius { get; set; } = 3;
    /// <summary>
    /// The glyph's square, centred in the 28 by 32 box: the default 20 by 20 sits at (4, 6).
    /// </summary>
    public Size Size { get; set; } = new Size(20, 20);
}

/// <summary>
/// Borderless window with its own title panel (pnlTitle, docked on top) holding the close,
/// maximise and minimise boxes, a border of BorderColor and a fade-in when EnableAnimation is set.
/// </summary>
public class SkinnedForm : Form {
    protected Panel pnlTitle;
    protected PictureBox picClose;
    protected PictureBox picMax;
    protected PictureBox picMin;

    private readonly TitleBoxStyle closeBox = new TitleBoxStyle();
    private readonly TitleBoxStyle minBox = new TitleBoxStyle();
    /// <summary>
    /// Read by OnPaint for both the border line and the halo; the BorderColor setter repaints.
    /// </summary>
    private Color borderColor = Color.FromArgb(200, 200, 200);
    /// <summary>
    /// Cursor position minus the window's corner at the left press, so the window keeps the same
    /// spot under the cursor while dragged.
    /// </summary>
    private Point dragOffset;
    private Timer fadeTimer;

    public SkinnedForm() {
        // ResizeRedraw repaints the whole window on a resize, so the border follows the new edges.
        SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        FormBorderStyle = FormBorderStyle.None;
        Font = new Font("微软雅黑", 10.5F);
        Padding = new Padding(5);

        pnlTitle = new Panel();
        picClose = new PictureBox();
        picMax = new PictureBox();
        picMin = new PictureBox();
        pnlTitle.SuspendLayout();
        SuspendLayout();
        InitBox(picClose, closeBox, DrawClose);
        // The maximise box paints with MinBox's style, so MinBox's colours and size set both
        // boxes.
        InitBox(picMax, minBox, DrawMax);
        InitBox(picMin, minBox, DrawMin);
        picClose.Click += (s, e) => Close();
        picMax.Click += (s, e) => picMax_Toggle();
        picMin.Click += (s, e) => WindowState = FormWindowState.Minimized;

        pnlTitle.Dock = DockStyle.Top;
        pnlTitle.Height = 32;
        pnlTitle.BackColor = Color.White;
        pnlTitle.Name = "pnlTitle";
        pnlTitle.Controls.Add(picClose);
        pnlTitle.Controls.Add(picMax);
        pnlTitle.Controls.Add(picMin);
        // Dragging and double-click act on the title panel's bare area; clicks on the boxes go to
        // their own handlers.
        pnlTitle.MouseDown += Title_MouseDown;
        pnlTitle.MouseMove += Title_MouseMove;
        pnlTitle.DoubleClick += (s, e) => picMax_Toggle();
        Controls.Add(pnlTitle);
        pnlTitle.ResumeLayout(false);
        ResumeLayout(false);
    }

    /// <summary>Colour of the window's border line.</summary>
    public Color BorderColor {
        get { return borderColor; }
        set { borderColor = value; Invalidate(); }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TitleBoxStyle CloseBox {
        get { return closeBox; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TitleBoxStyle MinBox {
        get { return minBox; }
    }

    /// <summary>Fade the window in from Opacity 0 when it is loaded.</summary>
    public bool EnableAnimation { get; set; }

    /// <summary>Width of the halo (shadow) around the window; 0 draws none.</summary>
    public int HaloSize { get; set; }

    protected override void OnLoad(EventArgs e) {
        base.OnLoad(e);
        // Taken from the screen holding the window at load, so maximising fills that screen's
        // working area.
        MaximizedBounds = Screen.FromHandle(Handle).WorkingArea;
        if (EnableAnimation) {
            // Each 15 ms tick adds 0.1, so the window is opaque after ten ticks; the next tick
            // stops and disposes the timer, and Math.Min keeps Opacity from passing 1.
            Opacity = 0D;
            fadeTimer = new Timer { Interval = 15 };
            fadeTimer.Tick += (s, a) => {
                if (Opacity >= 1D) {
                    fadeTimer.Stop();
                    fadeTimer.Dispose();
                    fadeTimer = null;
                    return;
                }
                Opacity = Math.Min(1D, Opacity + 0.1D);
            };
            fadeTimer.Start();
        }
    }

    protected override void OnPaintBackground(PaintEventArgs e) {
        // A fully transparent BackColor is painted white instead.
        Color back = BackColor.A == 0 ? Color.White : BackColor;
        using (SolidBrush brush = new SolidBrush(back)) {
            e.Graphics.FillRectangle(brush, ClientRectangle);
        }
    }

    protected override void OnPaint(PaintEventArgs e) {
        base.OnPaint(e);
        Rectangle rect = ClientRectangle;
        // Rings go from the outer edge inward with alpha 60*(i+1)/HaloSize: HaloSize 3 gives 20,
        // 40, 60, faintest outside; the border line is then drawn just inside the halo.
        if (HaloSize > 0) {
            for (int i = 0; i < HaloSize; i++) {
                using (Pen pen = new Pen(Color.FromArgb(60 * (i + 1) / HaloSize, borderColor))) {
                    e.Graphics.DrawRectangle(pen, i, i, rect.Width - 1 - 2 * i, rect.Height - 1 - 2 * i);
                }
            }
            rect.Inflate(-HaloSize, -HaloSize);
        }
        using (Pen pen = new Pen(borderColor)) {
            // Width and height less one keep the right and bottom lines inside the client area.
            e.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
        }
    }

    private void picMax_Toggle() {
        WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
    }

    private void Title_MouseDown(object sender, MouseEventArgs e) {
        if (e.Button == MouseButtons.Left) {
            dragOffset = new Point(Cursor.Position.X - Left, Cursor.Position.Y - Top);
        }
    }

    private void Title_MouseMove(object sender, MouseEventArgs e) {
        // Only in the normal state; a maximised or minimised window is not moved.
        if (e.Button == MouseButtons.Left && WindowState == FormWindowState.Normal) {
            Location = new Point(Cursor.Position.X - dragOffset.X, Cursor.Position.Y - dragOffset.Y);
        }
    }

    private void InitBox(PictureBox box, TitleBoxStyle style, Action<Graphics, Rectangle, Color> glyph) {
        box.Dock = DockStyle.Right;
        box.Size = new Size(28, 32);
        box.SizeMode = PictureBoxSizeMode.CenterImage;
        box.TabStop = false;
        box.Cursor = Cursors.Hand;
        // Each box keeps its own flags in these captured locals; leaving the box clears both, so a
        // press dragged out is not left drawn.
        bool hover = false;
        bool press = false;
        box.MouseEnter += (s, e) => { hover = true; box.Invalidate(); };
        box.MouseLeave += (s, e) => { hover = false; press = false; box.Invalidate(); };
        box.MouseDown += (s, e) => { press = true; box.Invalidate(); };
        box.MouseUp += (s, e) => { press = false; box.Invalidate(); };
        box.Paint += (s, e) => {
            Size size = style.Size;
            Rectangle rect = new Rectangle((box.Width - size.Width) / 2, (box.Height - size.Height) / 2, size.Width, size.Height);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            if ((hover || press) && style.HoverBackColor.A > 0) {
                using (GraphicsPath path = RoundRect(rect, style.Radius))
                using (SolidBrush brush = new SolidBrush(style.HoverBackColor)) {
                    e.Graphics.FillPath(brush, path);
                }
            }
            // The glyph is drawn only when the box has no image or a Bitmap whose every pixel is
            // fully transparent; the press colour wins over hover, hover over normal.
            if (box.Image == null || IsBlank(box.Image)) {
                glyph(e.Graphics, rect, press ? style.PressColor : hover ? style.HoverColor : style.NormalColor);
            }
        };
    }

    /// <summary>
    /// An image that is not a Bitmap counts as not blank, a zero-size Bitmap as blank; GetPixel
    /// visits every pixel on each paint.
    /// </summary>
    private static bool IsBlank(Image image) {
        Bitmap bitmap = image as Bitmap;
        if (bitmap == null) {
            return false;
        }
        for (int x = 0; x < bitmap.Width; x++) {
            for (int y = 0; y < bitmap.Height; y++) {
                if (bitmap.GetPixel(x, y).A != 0) {
                    return false;
                }
            }
        }
        return true;
    }

    private static GraphicsPath RoundRect(Rectangle rect, int radius) {
        GraphicsPath path = new GraphicsPath();
        if (radius <= 0) {
            path.AddRectangle(rect);
            return path;
        }
        // Each corner arc spans a square of twice the radius; the right and bottom ones sit one
        // pixel in so the path ends on rect's last pixel column and row.
        int d = radius * 2;
        path.AddArc(rect.X, rect.Y, d, d, 180, 90);
        path.AddArc(rect.Right - d - 1, rect.Y, d, d, 270, 90);
        path.AddArc(rect.Right - d - 1, rect.Bottom - d - 1, d, d, 0, 90);
        path.AddArc(rect.X, rect.Bottom - d - 1, d, d, 90, 90);
        path.CloseFigure();
        return path;
    }

    private static void DrawClose(Graphics g, Rectangle r, Color color) {
        using (Pen pen = new Pen(color, 1.5F)) {
            // The cross is inset 5 pixels from the top and left and 6 from the right and bottom:
            // in the default square at (4, 6) it runs from (9, 11) to (18, 20).
            g.DrawLine(pen, r.X + 5, r.Y + 5, r.Right - 6, r.Bottom - 6);
            g.DrawLine(pen, r.Right - 6, r.Y + 5, r.X + 5, r.Bottom - 6);
        }
    }

    private static void DrawMax(Graphics g, Rectangle r, Color color) {
        using (Pen pen = new Pen(color, 1.5F)) {
            // Width and height less 11 leave the same 5 and 6 pixel insets as the cross.
            g.DrawRectangle(pen, r.X + 5, r.Y + 5, r.Width - 11, r.Height - 11);
        }
    }

    private static void DrawMin(Graphics g, Rectangle r, Color color) {
        using (Pen pen = new Pen(color, 1.5F)) {
            // The bar lies at half the square's height, divided as integers.
            g.DrawLine(pen, r.X + 5, r.Y + r.Height / 2, r.Right - 6, r.Y + r.Height / 2);
        }
    }

    protected override void Dispose(bool disposing) {
        // The fade timer is non-null only while fading, so this releases it when the window is
        // disposed before the fade ends.
        if (disposing && fadeTimer != null) {
            fadeTimer.Dispose();
            fadeTimer = null;
        }
        base.Dispose(disposing);
    }
}
