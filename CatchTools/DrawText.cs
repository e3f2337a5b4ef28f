using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CatchTools
{
    /// <summary>
    /// 文字: text at the rectangle's top-left in the object's colour, font (Fontstyle, FontSize)
    /// and, when IsOutline, with a contrasting outline. The rectangle follows the measured text on
    /// every draw. While ToolText edits it (StaticValue.isShowText), a caret follows the text.
    /// </summary>
    internal class DrawText : DrawRectangle
    {
        public DrawText()
            : this(0, 0, 1, 1)
        {
        }

        public DrawText(int x, int y, int width, int height)
            : base(x, y, width, height)
        {
        }

        public override DrawToolType NoteType
        {
            get { return DrawToolType.Text; }
        }

        /// <summary>
        /// A new font from Fontstyle and FontSize; setting one takes over its name and size.
        /// </summary>
        public override Font Font
        {
            get
            {
                float size = FontSize > 0 ? FontSize : LastFontSize;
                return new Font(string.IsNullOrEmpty(Fontstyle) ? LastFontstyle : Fontstyle, size);
            }
            set
            {
                if (value != null)
                {
                    Fontstyle = value.Name;
                    FontSize = value.Size;
                }
            }
        }

        public override DrawObject Clone()
        {
            DrawText obj = new DrawText();
            obj.rectangle = rectangle;
            obj.Text = Text;
            obj.FontSize = FontSize;
            obj.Fontstyle = Fontstyle;
            obj.IsOutline = IsOutline;
            obj.IsCache = IsCache;
            FillDrawObjectFields(obj);
            return obj;
        }

        /// <summary>
        /// Text is resized through its font, not by handles.
        /// </summary>
        public override int HandleCount
        {
            get { return 0; }
        }

        public override void Draw(Graphics g)
        {
            string text = Text ?? "";
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            using (Font font = Font)
            using (StringFormat format = new StringFormat(StringFormat.GenericTypographic))
            {
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                // An empty text keeps the size of one character, so the edit frame shows.
                SizeF size = g.MeasureString(text == "" ? "W" : text, font, PointF.Empty, format);
                int padding = PrimaryScreen.DPIValue(2);
                rectangle.Width = (int)Math.Ceiling(size.Width) + padding * 2;
                rectangle.Height = (int)Math.Ceiling(size.Height) + padding * 2;
                PointF origin = new PointF(rectangle.X + padding, rectangle.Y + padding);

                if (text != "")
                {
                    using (Brush brush = new SolidBrush(Color))
                    {
                        if (IsOutline)
                        {
                            using (GraphicsPath path = new GraphicsPath())
                            using (Pen outline = new Pen(Color.GetBrightness() > 0.6f ? Color.Black : Color.White, PrimaryScreen.DPIValue(3)))
                            {
                                // The path takes the size in pixels.
                                path.AddString(text, font.FontFamily, (int)font.Style, g.DpiY * font.SizeInPoints / 72f, origin, format);
                                outline.LineJoin = LineJoin.Round;
                                g.DrawPath(outline, path);
                                g.FillPath(brush, path);
                            }
                        }
                        else
                        {
                            g.DrawString(text, font, brush, origin, format);
                        }
                    }
                }

                if (StaticValue.isShowText && Selected && !StaticValue.Isblack)
                {
                    // The caret after the last character.
                    string[] lines = text.Split('\n');
                    string last = lines[lines.Length - 1].TrimEnd('\r');
                    float lineHeight = font.GetHeight(g);
                    float x = origin.X + (last == "" ? 0 : g.MeasureString(last, font, PointF.Empty, format).Width);
                    float y = origin.Y + lineHeight * (lines.Length - 1);
                    using (Pen caret = new Pen(Color, 1))
                    {
                        g.DrawLine(caret, x + 1, y, x + 1, y + lineHeight);
                    }
                }
            }
        }

        /// <summary>
        /// The whole text box is a hit.
        /// </summary>
        public override bool PointInObject(Point point)
        {
            return GetNormalizedRectangle(Rectangle).Contains(point);
        }

        public override Rectangle GetBoundingBox()
        {
            Rectangle rect = GetNormalizedRectangle(Rectangle);
            rect.Inflate(20, 20);
            return rect;
        }
    }
}
