// Stand-in for the DSkin.DirectUI elements of the DSkin WinForms skin library (not served on
// NuGet): DuiBaseControl, DuiPictureBox, DuiLabel, DuiTextBox, DuiGraphics, DuiMouseEventArgs,
// DuiBackgroundRender and ForeImageDrawModes. Only the members the program calls. DUI elements are
// not windows: the DSkinForm that holds them paints them and routes the mouse to them.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DSkin.Forms;

namespace DSkin.DirectUI
{
    /// <summary>How a fore image fills its area; the callers ask for tiling.</summary>
    public enum ForeImageDrawModes
    {
        Repeate
    }

    /// <summary>Border settings of a control's background; the callers switch the border off.</summary>
    public class DuiBackgroundRender
    {
        public int BorderWidth { get; set; }
    }

    /// <summary>Mouse arguments with X and Y relative to the element.</summary>
    public class DuiMouseEventArgs : MouseEventArgs
    {
        public DuiMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }
    }

    /// <summary>The elements of a form or of a parent element, in painting order.</summary>
    public class DuiControlCollection : Collection<DuiBaseControl>
    {
        private readonly DSkinForm form;
        private readonly DuiBaseControl parent;

        internal DuiControlCollection(DSkinForm form, DuiBaseControl parent)
        {
            this.form = form;
            this.parent = parent;
        }

        protected override void InsertItem(int index, DuiBaseControl item)
        {
            base.InsertItem(index, item);
            item.Attach(form, parent);
        }

        protected override void RemoveItem(int index)
        {
            DuiBaseControl item = this[index];
            base.RemoveItem(index);
            item.Attach(null, null);
        }

        /// <summary>The deepest element under p (p in the coordinates of the collection's owner).</summary>
        internal static DuiBaseControl HitTest(DuiControlCollection controls, Point p)
        {
            for (int i = controls.Count - 1; i >= 0; i--)
            {
                DuiBaseControl c = controls[i];
                if (c.Bounds.Contains(p))
                {
                    return HitTest(c.Controls, new Point(p.X - c.Left, p.Y - c.Top)) ?? c;
                }
            }
            return null;
        }
    }

    public class DuiBaseControl
    {
        private DSkinForm form;
        private DuiBaseControl parent;
        private Rectangle bounds = new Rectangle(0, 0, 100, 100);
        private Color backColor = Color.Transparent;
        private Font font;
        private string text = "";
        private DockStyle dock;
        private Padding margin;
        private Cursor cursor;
        private ContextMenuStrip contextMenuStrip;

        public DuiBaseControl()
        {
            Controls = new DuiControlCollection(null, this);
        }

        public DuiControlCollection Controls { get; }

        public string Name { get; set; }

        /// <summary>Designer-only flags: whether the element can be dragged or sized at design time.</summary>
        public bool DesignModeCanMove { get; set; } = true;

        public bool DesignModeCanResize { get; set; } = true;

        /// <summary>The form the element is painted on, through its parents.</summary>
        protected DSkinForm HostForm => parent != null ? parent.HostForm : form;

        public virtual bool AutoSize { get; set; }

        public Color BackColor
        {
            get => backColor;
            set { backColor = value; OnChanged(); }
        }

        /// <summary>Its own font, else the parent's, else the form's.</summary>
        public Font Font
        {
            get => font ?? parent?.Font ?? HostForm?.Font ?? Control.DefaultFont;
            set { font = value; OnChanged(); }
        }

        public virtual string Text
        {
            get => text;
            set { text = value ?? ""; OnChanged(); }
        }

        public Cursor Cursor
        {
            get => cursor;
            set { cursor = value; OnChanged(); }
        }

        public ContextMenuStrip ContextMenuStrip
        {
            get => contextMenuStrip;
            set { contextMenuStrip = value; OnChanged(); }
        }

        /// <summary>DockStyle.Fill fills the parent less this element's Margin; the callers dock only that way.</summary>
        public DockStyle Dock
        {
            get => dock;
            set { dock = value; HostForm?.PerformLayout(); }
        }

        public Padding Margin
        {
            get => margin;
            set { margin = value; HostForm?.PerformLayout(); }
        }

        public Rectangle Bounds
        {
            get => bounds;
            set { bounds = value; OnChanged(); }
        }

        public Point Location
        {
            get => bounds.Location;
            set => Bounds = new Rectangle(value, bounds.Size);
        }

        public Size Size
        {
            get => bounds.Size;
            set => Bounds = new Rectangle(bounds.Location, value);
        }

        public int Left
        {
            get => bounds.X;
            set => Location = new Point(value, bounds.Y);
        }

        public int Top
        {
            get => bounds.Y;
            set => Location = new Point(bounds.X, value);
        }

        public int Width
        {
            get => bounds.Width;
            set => Size = new Size(value, bounds.Height);
        }

        public int Height
        {
            get => bounds.Height;
            set => Size = new Size(bounds.Width, value);
        }

        public event EventHandler<DuiMouseEventArgs> MouseDown;

        public event EventHandler<DuiMouseEventArgs> MouseClick;

        /// <summary>Gives the keyboard to the form that holds the element.</summary>
        public void Focus()
        {
            HostForm?.Activate();
            HostForm?.Focus();
        }

        private void Invalidate()
        {
            HostForm?.Invalidate();
        }

        /// <summary>After any property change: repaint. Elements that wrap a real control sync it here.</summary>
        protected virtual void OnChanged()
        {
            Invalidate();
        }

        /// <summary>Called when the element is put on a form (or taken off, form null).</summary>
        protected virtual void OnAttached()
        {
        }

        /// <summary>Paints the element with (0,0) at its top-left corner, clipped to its size.</summary>
        protected virtual void OnPaint(Graphics g)
        {
            if (backColor.A > 0)
            {
                using (SolidBrush brush = new SolidBrush(backColor))
                {
                    g.FillRectangle(brush, 0, 0, Width, Height);
                }
            }
        }

        /// <summary>The bounds in the form's client coordinates.</summary>
        internal Rectangle FormBounds
        {
            get
            {
                Rectangle r = bounds;
                for (DuiBaseControl p = parent; p != null; p = p.parent)
                {
                    r.Offset(p.Left, p.Top);
                }
                return r;
            }
        }

        internal bool ContainsFormPoint(Point p) => FormBounds.Contains(p);

        internal void Attach(DSkinForm form, DuiBaseControl parent)
        {
            this.form = form;
            this.parent = parent;
            OnAttached();
            HostForm?.PerformLayout();
            Invalidate();
        }

        internal void ApplyDock(Rectangle parentArea)
        {
            if (dock == DockStyle.Fill)
            {
                Bounds = new Rectangle(parentArea.X + margin.Left, parentArea.Y + margin.Top,
                    parentArea.Width - margin.Horizontal, parentArea.Height - margin.Vertical);
            }
            foreach (DuiBaseControl child in Controls)
            {
                child.ApplyDock(new Rectangle(Point.Empty, Size));
            }
        }

        internal void PaintAll(Graphics g)
        {
            if (Width <= 0 || Height <= 0)
            {
                return;
            }
            GraphicsState state = g.Save();
            g.TranslateTransform(Left, Top);
            g.IntersectClip(new Rectangle(0, 0, Width, Height));
            OnPaint(g);
            foreach (DuiBaseControl child in Controls)
            {
                child.PaintAll(g);
            }
            g.Restore(state);
        }

        private DuiMouseEventArgs ToLocal(MouseEventArgs e)
        {
            Rectangle r = FormBounds;
            return new DuiMouseEventArgs(e.Button, e.Clicks, e.X - r.X, e.Y - r.Y, e.Delta);
        }

        internal void RaiseMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, ToLocal(e));

        internal void RaiseMouseClick(MouseEventArgs e) => MouseClick?.Invoke(this, ToLocal(e));
    }

    /// <summary>A plain element filled with its BackColor (the callers use it as a divider line).</summary>
    public class DuiGraphics : DuiBaseControl
    {
    }

    /// <summary>Shows an image, placed by SizeMode.</summary>
    public class DuiPictureBox : DuiBaseControl
    {
        private Image image;
        private PictureBoxSizeMode sizeMode;

        public Image Image
        {
            get => image;
            set
            {
                image = value;
                if (sizeMode == PictureBoxSizeMode.AutoSize && image != null)
                {
                    Size = image.Size;
                }
                OnChanged();
            }
        }

        /// <summary>Frames for an animated picture; only Image is shown.</summary>
        public Image[] Images { get; set; }

        public PictureBoxSizeMode SizeMode
        {
            get => sizeMode;
            set { sizeMode = value; Image = image; }
        }

        /// <summary>Draw a background picture as 9 slices; the element has no background picture.</summary>
        public bool SudokuDrawBackImage { get; set; }

        protected override void OnPaint(Graphics g)
        {
            base.OnPaint(g);
            if (image == null)
            {
                return;
            }
            Rectangle dest;
            switch (sizeMode)
            {
                case PictureBoxSizeMode.StretchImage:
                    dest = new Rectangle(0, 0, Width, Height);
                    break;
                case PictureBoxSizeMode.CenterImage:
                    dest = new Rectangle((Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
                    break;
                case PictureBoxSizeMode.Zoom:
                    float scale = Math.Min((float)Width / image.Width, (float)Height / image.Height);
                    int w = (int)(image.Width * scale), h = (int)(image.Height * scale);
                    dest = new Rectangle((Width - w) / 2, (Height - h) / 2, w, h);
                    break;
                default:
                    dest = new Rectangle(0, 0, image.Width, image.Height);
                    break;
            }
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = PixelOffsetMode.Half;
            g.DrawImage(image, dest);
        }
    }

    /// <summary>Text in the element's font and the form's ForeColor; AutoSize fits the element to the text.</summary>
    public class DuiLabel : DuiBaseControl
    {
        private ContentAlignment textAlign = ContentAlignment.TopLeft;
        private bool autoSize;

        public ContentAlignment TextAlign
        {
            get => textAlign;
            set { textAlign = value; OnChanged(); }
        }

        public override bool AutoSize
        {
            get => autoSize;
            set { autoSize = value; OnChanged(); }
        }

        protected override void OnChanged()
        {
            if (autoSize)
            {
                Size fit = TextRenderer.MeasureText(Text, Font);
                if (fit != Size)
                {
                    Size = fit; // calls OnChanged again, which then finds the size right
                    return;
                }
            }
            base.OnChanged();
        }

        protected override void OnPaint(Graphics g)
        {
            base.OnPaint(g);
            TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.SingleLine;
            int a = (int)textAlign;
            if ((a & 0x444) != 0) flags |= TextFormatFlags.Right;
            else if ((a & 0x222) != 0) flags |= TextFormatFlags.HorizontalCenter;
            if (a >= 0x100) flags |= TextFormatFlags.Bottom;
            else if (a >= 0x10) flags |= TextFormatFlags.VerticalCenter;
            TextRenderer.DrawText(g, Text, Font, new Rectangle(0, 0, Width, Height), HostForm?.ForeColor ?? Color.Black, flags);
        }
    }

    /// <summary>
    /// Editable text. The editing is done by a borderless TextBox placed on the form over the
    /// element's bounds; it has its own scroll bar.
    /// </summary>
    public class DuiTextBox : DuiBaseControl
    {
        private readonly TextBox box = new TextBox { BorderStyle = BorderStyle.None };

        /// <summary>The element the callers add as the scroll bar; the TextBox scrolls by itself, so it stays empty.</summary>
        public DuiBaseControl InnerScrollBar { get; } = new DuiBaseControl { Size = Size.Empty };

        public bool Multiline
        {
            get => box.Multiline;
            set
            {
                box.Multiline = value;
                box.ScrollBars = value ? ScrollBars.Vertical : ScrollBars.None;
                OnChanged();
            }
        }

        public override string Text
        {
            get => box.Text;
            set => box.Text = value;
        }

        public void Copy() => box.Copy();

        public void Paste() => box.Paste();

        public void SelectAll() => box.SelectAll();

        protected override void OnAttached()
        {
            box.Parent = HostForm;
            OnChanged();
        }

        protected override void OnChanged()
        {
            box.Bounds = FormBounds;
            box.Font = Font;
            if (BackColor.A == 255)
            {
                box.BackColor = BackColor;
            }
            box.Cursor = Cursor ?? Cursors.IBeam;
            box.ContextMenuStrip = ContextMenuStrip;
            base.OnChanged();
        }
    }
}
