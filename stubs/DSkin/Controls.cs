// Stand-in for DSkin.Controls.ControlHost, DSkinTrackBar and DSkinLabel of the DSkin WinForms skin
// library (not served on NuGet). Only the members the program calls.
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Common
{
    /// <summary>Width and colour of each side of a control's border. The All* setters set every side.</summary>
    public class Borders
    {
        public Color LeftColor { get; set; } = Color.Black;
        public Color TopColor { get; set; } = Color.Black;
        public Color RightColor { get; set; } = Color.Black;
        public Color BottomColor { get; set; } = Color.Black;
        public int LeftWidth { get; set; }
        public int TopWidth { get; set; }
        public int RightWidth { get; set; }
        public int BottomWidth { get; set; }

        public Color AllColor
        {
            get => LeftColor;
            set { LeftColor = TopColor = RightColor = BottomColor = value; }
        }

        public int AllWidth
        {
            get => LeftWidth;
            set { LeftWidth = TopWidth = RightWidth = BottomWidth = value; }
        }

        internal void Draw(Graphics g, Size size)
        {
            Fill(g, LeftColor, new Rectangle(0, 0, LeftWidth, size.Height));
            Fill(g, TopColor, new Rectangle(0, 0, size.Width, TopWidth));
            Fill(g, RightColor, new Rectangle(size.Width - RightWidth, 0, RightWidth, size.Height));
            Fill(g, BottomColor, new Rectangle(0, size.Height - BottomWidth, size.Width, BottomWidth));
        }

        private static void Fill(Graphics g, Color color, Rectangle r)
        {
            if (r.Width > 0 && r.Height > 0)
            {
                using (SolidBrush brush = new SolidBrush(color))
                {
                    g.FillRectangle(brush, r);
                }
            }
        }
    }
}

namespace DSkin.Controls
{
    /// <summary>A container for ordinary controls on a DSkinForm.</summary>
    public class ControlHost : Panel
    {
        /// <summary>Colour keyed out of the hosted controls; the caller sets none.</summary>
        public Color TransparencyKey { get; set; }
    }

    /// <summary>
    /// A TrackBar. The skin properties (line and thumb colours, images, sizes) are kept but the
    /// system draws the slider.
    /// </summary>
    public class DSkinTrackBar : TrackBar
    {
        public ForeImageDrawModes ForeImageDrawMode { get; set; }
        public int InnerPadding { get; set; }
        public bool IsEllipsePointButton { get; set; }
        public Color MainLineBorderColor { get; set; }
        public int MainLineBorderWidth { get; set; }
        public Brush MainLineBrushDown { get; set; }
        public Brush MainLineBrushUp { get; set; }
        public Color MainLineColorDown { get; set; }
        public Color MainLineColorUp { get; set; }
        public int MainLineWidth { get; set; }
        public Color PointButtonBorderColor { get; set; }
        public int PointButtonBorderWidth { get; set; }
        public Color PointButtonHoverColor { get; set; }
        public Image PointButtonHoverImage { get; set; }
        public Color PointButtonNormalColor { get; set; }
        public Image PointButtonNormalImage { get; set; }
        public Color PointButtonPressColor { get; set; }
        public Image PointButtonPressImage { get; set; }
        public Size PointButtonSize { get; set; }
    }

    /// <summary>A Label drawn with TextRenderMode and a border on each side (Borders).</summary>
    public class DSkinLabel : Label
    {
        public DSkinLabel()
        {
            // GDI+ text, so that TextRenderMode applies.
            UseCompatibleTextRendering = true;
        }

        public DSkin.Common.Borders Borders { get; } = new DSkin.Common.Borders();

        public DuiBackgroundRender DuiBackgroundRender { get; } = new DuiBackgroundRender();

        /// <summary>Strength of a glow behind the text; the caller sets 0, so none is drawn.</summary>
        public int EffectValue { get; set; }

        public TextRenderingHint TextRenderMode { get; set; } = TextRenderingHint.SystemDefault;

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = TextRenderMode;
            base.OnPaint(e);
            Borders.Draw(e.Graphics, ClientSize);
        }
    }
}
