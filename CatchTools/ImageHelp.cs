using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 画图辅助类
    /// </summary>
    public static class ImageHelp
    {
        /// <summary>
        /// 创建关闭按钮图形
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static Image CreateCloseIm(Color color)
        {
            // Allocates a square canvas of side DPIValue(28); a new Bitmap starts fully
            // transparent. The bitmap is the only object that outlives the method, and the caller
            // takes ownership of it, while the Graphics, brush and pen are disposed by the using
            // blocks.
            Bitmap bit = new Bitmap(PrimaryScreen.DPIValue(28), PrimaryScreen.DPIValue(28));
            using (Graphics graphics1 = Graphics.FromImage(bit))
            {
                using (SolidBrush solidBrush1 = new SolidBrush(color))
                {
                    // The cross is always drawn in a fixed light grey two units wide; the color
                    // argument only paints the background behind it.
                    using (Pen pen1 = new Pen(Color.FromArgb(163, 163, 163), PrimaryScreen.DPIValue(2)))
                    {
                        graphics1.SmoothingMode = SmoothingMode.HighQuality;
                        // Integer division places the center on whole pixels; for an odd bitmap
                        // side it falls on the left or upper of the two middle pixels.
                        Point Center = new Point(bit.Width / 2, bit.Height / 2);
                        int width = PrimaryScreen.DPIValue(5);
                        // The fill rectangle starts at -1,-1 and is one unit wider and taller than
                        // the bitmap, so it reaches from just outside the top-left corner to the
                        // right and bottom edges and leaves no unpainted border.
                        graphics1.FillRectangle(
                                         solidBrush1,
                                         new Rectangle(
                                         -1,
                                         -1,
                                         bit.Size.Width + 1,
                                         bit.Size.Height + 1));
                        // The two diagonals extend width units from the center in each direction.
                        // At a scale where each DPIValue(n) call returns n (called scale 1 below),
                        // the center is (14,14) and width is 5, so the strokes run (9,9)-(19,19)
                        // and (19,9)-(9,19).
                        graphics1.DrawLine(pen1,
                            new Point(Center.X - width, Center.Y - width),
                            new Point(Center.X + width, Center.Y + width));
                        graphics1.DrawLine(pen1,
                            new Point(Center.X + width, Center.Y - width),
                            new Point(Center.X - width, Center.Y + width));
                    }
                }
                // Returning inside the Graphics using block is fine: the Graphics is disposed on
                // the way out, while the bitmap it drew on stays valid.
                return bit;
            }
        }

        /// <summary>
        /// Binds the Win32 LoadCursorFromFile function, which takes a file path and returns a
        /// cursor handle, or IntPtr.Zero when loading fails. With no CharSet given, DllImport
        /// marshals the path as ANSI.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "LoadCursorFromFile")]
        private static extern IntPtr LoadCursorFromFile(string str);

        /// <summary>
        /// 根据流加载对应的鼠标
        /// </summary>
        /// <param name="resourceName"></param>
        /// <returns></returns>
        public static Cursor SetCursor(byte[] resourceName)
        {
            // The cursor bytes go to a file named temp.cur in the local application data folder
            // because LoadCursorFromFile only reads from a path. Every call uses this same fixed
            // path and overwrites any file already there.
            string FolderFile = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string cur = FolderFile + "\\temp.cur";
            File.WriteAllBytes(cur, resourceName);//先创建鼠标的文件然后删除
            // The handle from LoadCursorFromFile is wrapped in a WinForms Cursor; the cursor data
            // is loaded into memory at this point, so the temporary file is no longer needed after
            // this line and is deleted right away.
            Cursor cursors = new Cursor(LoadCursorFromFile(cur));
            File.Delete(cur);
            // The returned Cursor wraps a native handle and is IDisposable; disposing it is left
            // to the caller.
            return cursors;
        }

        /// <summary>
        /// 创建修改椭圆图形
        /// </summary>
        /// <param name="color"></param>
        /// <param name="num">0代表创建无图形,1大图,2中图型,3小图形</param>
        /// <returns></returns>
        public static Image EditEllipse(Color color, int num)
        {
            // Only num values 1, 2 and 3 draw anything; 0 or any other value falls through the
            // switch and the method returns a fully transparent 30-unit bitmap.
            Bitmap bit = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics graphics1 = Graphics.FromImage(bit))
            {
                using (SolidBrush solidBrush1 = new SolidBrush(color))
                {
                    graphics1.SmoothingMode = SmoothingMode.HighQuality;
                    // The center is (15,15) at scale 1, the point every case below fills around.
                    Point Center = new Point(bit.Width / 2, bit.Height / 2);
                    switch (num)
                    {
                        case 1:
                            // FillEllipseCenter treats its last argument as a radius, and the
                            // radius grows with num: 1 gives DPIValue(4), 2 gives DPIValue(6), 3
                            // gives DPIValue(8). Case 1 at scale 1 fills a disc of diameter 8
                            // spanning 11 to 19 on each axis.
                            FillEllipseCenter(graphics1, solidBrush1,
                             Center, PrimaryScreen.DPIValue(4));
                            break;

                        case 2:
                            FillEllipseCenter(graphics1, solidBrush1,
                                Center, PrimaryScreen.DPIValue(6));
                            break;

                        case 3:
                            FillEllipseCenter(graphics1, solidBrush1,
                                Center, PrimaryScreen.DPIValue(8));
                            break;
                    }
                }
            }
            return bit;
        }

        public static Image CreateRecoder(Color color)
        {
            // Builds a target-like mark on a 30-unit canvas: a white background, an outer circle
            // of radius DPIValue(8) in the given color, and a faint inner disc of radius
            // DPIValue(4) with its own outline in the same color.
            Bitmap bit = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics graphics1 = Graphics.FromImage(bit))
            {
                // The inner disc brush is black at alpha 20, so it only slightly darkens the white
                // beneath it.
                using (SolidBrush solidBrush1 = new SolidBrush(Color.FromArgb(20, 0, 0, 0)))
                {
                    using (Pen pen1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                    {
                        // The opaque white background sets this icon apart from most others here,
                        // which leave the canvas transparent around the drawing.
                        graphics1.FillRectangle(Brushes.White, new Rectangle(new Point(), bit.Size));
                        graphics1.SmoothingMode = SmoothingMode.HighQuality;
                        Point Center = new Point(bit.Width / 2, bit.Height / 2);
                        DrawEllipseCenter(graphics1, pen1, Center, PrimaryScreen.DPIValue(8));
                        // The inner disc is filled before its outline is drawn, so the outline
                        // stays at full color on top; in the reverse order the translucent fill
                        // would tint the inner half of the stroke.
                        FillEllipseCenter(graphics1, solidBrush1, Center, PrimaryScreen.DPIValue(4));
                        DrawEllipseCenter(graphics1, pen1, Center, PrimaryScreen.DPIValue(4));
                    }
                }
            }
            return bit;
        }

        /// <summary>
        /// 激活工具时用的小圆点
        /// </summary>
        /// <returns></returns>
        public static Image CreateStartRecoder()
        {
            // A single filled disc of radius DPIValue(7) in a fixed red on a transparent 30-unit
            // canvas; at scale 1 it spans 8 to 22 on both axes around the center (15,15).
            Bitmap bit = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics graphics1 = Graphics.FromImage(bit))
            {
                using (SolidBrush solidBrush1 = new SolidBrush(Color.FromArgb(197, 73, 73)))
                {
                    graphics1.SmoothingMode = SmoothingMode.HighQuality;
                    Point Center = new Point(bit.Width / 2, bit.Height / 2);
                    FillEllipseCenter(graphics1, solidBrush1, Center, PrimaryScreen.DPIValue(7));
                }
            }
            return bit;
        }

        /// <summary>
        /// 创建一个表示移动的标志
        /// </summary>
        /// <returns></returns>
        public static Image CreateMoveRecoder()
        {
            // Draws a circle of radius DPIValue(6) crossed by four short ticks pointing up, down,
            // left and right, leaving a gap at the center.
            Bitmap bit = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics graphics1 = Graphics.FromImage(bit))
            {
                // This pen is a fixed 1 unit wide and not passed through DPIValue, unlike most
                // pens in this class.
                using (Pen pen1 = new Pen(Color.Gray, 1))
                {
                    graphics1.SmoothingMode = SmoothingMode.HighQuality;
                    Point Center = new Point(bit.Width / 2, bit.Height / 2);
                    DrawEllipseCenter(graphics1, pen1, Center, PrimaryScreen.DPIValue(6));
                    int width = PrimaryScreen.DPIValue(8);
                    // Each tick runs from width to width/4 away from the center. At scale 1 width
                    // is 8 and width/4 is 2, so with the center at 15 the upper tick spans y = 7
                    // to 13 and the ticks pass through the circle of radius 6. width/4 is integer
                    // division, so a width of 10 would give 2, not 2.5.
                    graphics1.DrawLine(pen1, new Point(Center.X, Center.Y - width), new Point(Center.X, Center.Y - width / 4));
                    graphics1.DrawLine(pen1, new Point(Center.X, Center.Y + width / 4), new Point(Center.X, Center.Y + width));
                    graphics1.DrawLine(pen1, new Point(Center.X - width, Center.Y), new Point(Center.X - width / 4, Center.Y));
                    graphics1.DrawLine(pen1, new Point(Center.X + width / 4, Center.Y), new Point(Center.X + width, Center.Y));
                }
            }
            return bit;
        }

        /// <summary>
        /// 表示移动的大标志绘图
        /// </summary>
        /// <returns></returns>
        public static Image CreateMoveRecoderBig()
        {
            // Same design as CreateMoveRecoder on a DPIValue(60) canvas with a circle of radius
            // DPIValue(12); the ticks keep their DPIValue(8) reach, so here they end inside the
            // circle instead of crossing it. At scale 1 the center is (30,30), the upper tick
            // spans y = 22 to 28 and the circle reaches up to y = 18.
            Bitmap bit = new Bitmap(PrimaryScreen.DPIValue(60), PrimaryScreen.DPIValue(60));
            using (Graphics graphics1 = Graphics.FromImage(bit))
            {
                using (Pen pen1 = new Pen(Color.Gray, 1))
                {
                    graphics1.SmoothingMode = SmoothingMode.HighQuality;
                    Point Center = new Point(bit.Width / 2, bit.Height / 2);
                    DrawEllipseCenter(graphics1, pen1, Center, PrimaryScreen.DPIValue(12));
                    int width = PrimaryScreen.DPIValue(8);
                    graphics1.DrawLine(pen1, new Point(Center.X, Center.Y - width), new Point(Center.X, Center.Y - width / 4));
                    graphics1.DrawLine(pen1, new Point(Center.X, Center.Y + width / 4), new Point(Center.X, Center.Y + width));
                    graphics1.DrawLine(pen1, new Point(Center.X - width, Center.Y), new Point(Center.X - width / 4, Center.Y));
                    graphics1.DrawLine(pen1, new Point(Center.X + width / 4, Center.Y), new Point(Center.X + width, Center.Y));
                }
            }
            return bit;
        }

        /// <summary>
        /// 创建一个红色的X的图标
        /// </summary>
        /// <returns></returns>
        public static Image CreateBtnClose()
        {
            // The glyph sits inside a 15-unit square at offset 8 on the 30-unit canvas, the layout
            // most icons below share. Both strokes are inset by rect.Height / 6 from the square's
            // corners; for 15 that integer division gives 2, so at scale 1 the lines run
            // (10,10)-(21,21) and (10,21)-(21,10).
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                // A fixed red pen of width DPIValue(2) makes this X heavier than the one-unit
                // strokes of CreateClose.
                using (Pen p1 = new Pen(Color.FromArgb(197, 73, 73), PrimaryScreen.DPIValue(2)))
                {
                    g1.SmoothingMode = SmoothingMode.HighQuality;
                    g1.DrawLine(p1, new Point(rect.X + rect.Height / 6, rect.Y + rect.Height / 6), new Point(rect.X + rect.Width - rect.Height / 6, rect.Y + rect.Height - rect.Height / 6));
                    g1.DrawLine(p1, new Point(rect.X + rect.Height / 6, rect.Y + rect.Height - rect.Height / 6), new Point(rect.X + rect.Width - rect.Height / 6, rect.Y + rect.Height / 6));
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 创建一个红色的正方形的图标
        /// </summary>
        /// <returns></returns>
        public static Image CreateStopRecoder()
        {
            // Draws a filled red square on a transparent 30-unit canvas.
            Bitmap bit = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics graphics1 = Graphics.FromImage(bit))
            {
                using (SolidBrush solidBrush1 = new SolidBrush(Color.FromArgb(197, 73, 73)))
                {
                    graphics1.SmoothingMode = SmoothingMode.HighSpeed;
                    Point Center = new Point(bit.Width / 2, bit.Height / 2);
                    // FillRectangleCenter takes a half side, so DPIValue(7) yields a 14-unit
                    // square; at scale 1 it covers 8 to 22 on both axes around the center (15,15).
                    FillRectangleCenter(graphics1, solidBrush1, Center, PrimaryScreen.DPIValue(7));

                }
            }
            return bit;
        }

        /// <summary>
        /// 创建一个T：红色的
        /// </summary>
        /// <returns></returns>
        public static Image CreateBtnText(bool isred = false)
        {
            // Draws a T: a horizontal bar and a vertical stem, both inset by rect.Width / 6 from
            // the 15-unit square. At scale 1 the bar runs from (10,10) to (21,10) and the stem
            // from (15,10) down to (15,21).
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(Color.Gray, PrimaryScreen.DPIValue(2)))
                {
                    // The pen is created grey and recoloured before any drawing, so every stroke
                    // comes out in the fixed red.
                    p1.Color = Color.FromArgb(197, 73, 73);
                    g1.SmoothingMode = SmoothingMode.HighSpeed;
                    g1.DrawLine(p1, new Point(rect.X + rect.Width / 6, rect.Y + rect.Width / 6), new Point(rect.X + rect.Width - rect.Width / 6, rect.Y + rect.Width / 6));
                    g1.DrawLine(p1, new Point(rect.X + rect.Width / 2, rect.Y + rect.Width / 6), new Point(rect.X + rect.Width / 2, rect.Y + rect.Height - rect.Width / 6));
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 创建一个步骤：1
        /// </summary>
        /// <returns></returns>
        public static Image CreateStep(Color color)
        {
            // Outlines the shared 15-unit square and writes the digit 1 inside it, both in the
            // given color.
            Bitmap bit = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics graphics1 = Graphics.FromImage(bit))
            {
                using (Pen pen1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    graphics1.SmoothingMode = SmoothingMode.HighSpeed;
                    Point Center = new Point(bit.Width / 2, bit.Height / 2);
                    Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
                    graphics1.DrawRectangle(pen1, rect);
                    // DrawStringCenter builds its own brush from color and leaves graphics1 set to
                    // anti-aliased text; the Graphics is disposed right after, so that setting
                    // goes no further.
                    DrawStringCenter(graphics1, pen1, Center, PrimaryScreen.DPIValue(6), color);
                }
            }
            return bit;
        }

        /// <summary>
        /// 绘制一个文字图标-步骤
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="pen"></param>
        /// <param name="Center"></param>
        /// <param name="width"></param>
        /// <param name="color"></param>
        public static void DrawStringCenter(this Graphics graphics, Pen pen, Point Center, int width, Color color)
        {
            // The layout box is a square of side 2*width around Center, nudged right by
            // DPIValue(1). At scale 1 with Center (15,15) and width 6 it is at (10,9) with side
            // 12; the text is centred horizontally but placed at the top of that box because
            // LineAlignment is Near.
            Rectangle InfoButtonRect = new Rectangle(Center.X - width + PrimaryScreen.DPIValue(1), Center.Y - width, width * 2, width * 2);
            using (StringFormat drawFormat = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Near })
            {
                // This sets TextRenderingHint on the caller's Graphics and does not restore it, so
                // later text drawn with the same Graphics is anti-aliased too.
                graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                // A new 10-point Font is built on each call for the fixed family name; its size is
                // not passed through DPIValue, so only the layout box follows the scale.
                using (SolidBrush solidBrush = new SolidBrush(color))
                    graphics.DrawString("1", new Font("Times New Romans", 10), solidBrush, InfoButtonRect, drawFormat);
            }
        }

        /// <summary>
        /// 绘制一个文字-T
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="pen"></param>
        /// <param name="Center"></param>
        /// <param name="width"></param>
        /// <param name="color"></param>
        public static void DrawTextCenter(this Graphics graphics, Pen pen, Point Center, int width, Color color)
        {
            // Lays out and renders exactly as DrawStringCenter does, with the same change to the
            // caller's TextRenderingHint, but writes the letter T.
            Rectangle InfoButtonRect = new Rectangle(Center.X - width + PrimaryScreen.DPIValue(1), Center.Y - width, width * 2, width * 2);
            using (StringFormat drawFormat = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Near })
            {
                graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                using (SolidBrush solidBrush = new SolidBrush(color))
                    graphics.DrawString("T", new Font("Times New Romans", 10), solidBrush, InfoButtonRect, drawFormat);
            }
        }

        /// <summary>
        /// 绘制一个圆心圆-常用来一个选中的小点
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="pen"></param>
        /// <param name="Center"></param>
        /// <param name="width"></param>
        public static void DrawEllipseCenter(this Graphics graphics, Pen pen, Point Center, int width)
        {
            // width acts as a radius: the bounding square runs from Center minus width to Center
            // plus width, so Center (15,15) with width 8 gives a box at (7,7) with side 16. Like
            // every *Center helper this is an extension method, so callers may write
            // g.DrawEllipseCenter(...) or call it statically as this class does.
            Rectangle ellipseRect = new Rectangle(Center.X - width, Center.Y - width, width * 2, width * 2);
            graphics.DrawEllipse(pen, ellipseRect);
        }

        /// <summary>
        /// 绘制一个圆心圆-常用来一个选中的小点
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="solidBrush1"></param>
        /// <param name="Center"></param>
        /// <param name="width"></param>
        public static void FillEllipseCenter(this Graphics graphics, SolidBrush solidBrush1, Point Center, int width)
        {
            // Uses the same bounding square as DrawEllipseCenter, so a fill and an outline with
            // equal Center and width line up; CreateRecoder draws its inner disc this way.
            Rectangle ellipseRect = new Rectangle(Center.X - width, Center.Y - width, width * 2, width * 2);
            graphics.FillEllipse(solidBrush1, ellipseRect);
        }

        /// <summary>
        /// 绘制一个正方形-常用来记录一个选中的小点
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="pen"></param>
        /// <param name="Center"></param>
        /// <param name="width"></param>
        public static void DrawRectangleCenter(this Graphics graphics, Pen pen, Point Center, int width)
        {
            // Outlines the square from Center minus width to Center plus width. GDI+ strokes a
            // rectangle along its right and bottom coordinates as well, so the outline reaches one
            // pixel further than FillRectangleCenter's fill of the same size, which lets an
            // outline drawn after a matching fill frame it completely.
            Rectangle ellipseRect = new Rectangle(Center.X - width, Center.Y - width, width * 2, width * 2);
            graphics.DrawRectangle(pen, ellipseRect);
        }

        /// <summary>
        /// 绘制一个行线-常用来记录一个选中的小点
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="pen"></param>
        /// <param name="Center"></param>
        /// <param name="width"></param>
        public static void DrawRowLineCenter(this Graphics graphics, Pen pen, Point Center, int width)
        {
            // Draws two horizontal pieces on the center row with a gap between them: each runs
            // from width to width/3 away from Center. With width 9 at Center (15,15) the pieces
            // cover x 6 to 12 and 18 to 24; width/3 is integer division, so width 8 gives a gap of
            // 2 each side.
            graphics.DrawLine(pen, new Point(Center.X - width, Center.Y), new Point(Center.X - width / 3, Center.Y));
            graphics.DrawLine(pen, new Point(Center.X + width / 3, Center.Y), new Point(Center.X + width, Center.Y));
        }
        /// <summary>
        /// 绘制一个列线-常用来记录一个选中的小点
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="pen"></param>
        /// <param name="Center"></param>
        /// <param name="width"></param>
        public static void DrawColumnLineCenter(this Graphics graphics, Pen pen, Point Center, int width)
        {
            // The vertical counterpart of DrawRowLineCenter: point1 to point2 is the upper piece
            // and point3 to point4 the lower, leaving a gap of width/3 above and below Center.
            Point point1 = new Point(Center.X, Center.Y - width);
            Point point2 = new Point(Center.X, Center.Y - width / 3);
            Point point3 = new Point(Center.X, Center.Y + width / 3);
            Point point4 = new Point(Center.X, Center.Y + width);
            graphics.DrawLine(pen, point1, point2);
            graphics.DrawLine(pen, point3, point4);
        }

        /// <summary>
        /// 绘制一个线-常用来记录一个选中的小点
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="pen"></param>
        /// <param name="Center"></param>
        /// <param name="width"></param>
        public static void DrawLineCenter(this Graphics graphics, Pen pen, Point Center, int width)
        {
            // Unlike the two split-line helpers, this draws one unbroken vertical line of length
            // 2*width through Center.
            graphics.DrawLine(pen, new Point(Center.X, Center.Y - width), new Point(Center.X, Center.Y + width));
        }

        /// <summary>
        /// 绘制一个满心正方形-常用来记录一个选中的小点
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="solidBrush1"></param>
        /// <param name="Center"></param>
        /// <param name="width"></param>
        public static void FillRectangleCenter(this Graphics graphics, Brush solidBrush1, Point Center, int width)
        {
            // Accepts any Brush, not only SolidBrush, so callers can pass shared system brushes
            // such as Brushes.White, which must not be disposed. width is a half side: DPIValue(2)
            // around a corner point gives the 4-unit handle squares of CreateMagic and
            // CreateLineMove.
            Rectangle ellipseRect = new Rectangle(Center.X - width, Center.Y - width, width * 2, width * 2);
            graphics.FillRectangle(solidBrush1, ellipseRect);
        }

        /// <summary>
        /// 创建一个修改大小为圆心的图形
        /// </summary>
        /// <param name="color"></param>
        /// <param name="Isdot"></param>
        /// <param name="Ischeck"></param>
        /// <returns></returns>
        public static Image CreateEllipse(Color color, bool Isdot = false, bool Ischeck = false)
        {
            // Draws a circle inscribed in the shared 15-unit square, with diameter 15 at scale 1.
            // Isdot dashes the outline and Ischeck adds a faint filled background; the two options
            // can be combined.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (SolidBrush SolidBrush1 = new SolidBrush(Color.FromArgb(20, 0, 0, 0)))
                {
                    using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                    {
                        g1.SmoothingMode = SmoothingMode.HighQuality;
                        if (Isdot)
                        {
                            // DashPattern values are multiples of the pen width, so {3,3} gives
                            // dashes and gaps three pen widths long each; assigning it switches
                            // the pen to a custom dash style.
                            p1.DashPattern = new float[] { 3, 3 };
                        }
                        if (Ischeck)
                        {
                            // The alpha-20 black fill goes in before the outline so the outline is
                            // drawn over it at full strength.
                            g1.FillEllipse(SolidBrush1, rect);
                        }
                        g1.DrawEllipse(p1, rect);
                    }
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 创建一个修改大小的矩形
        /// </summary>
        /// <param name="color"></param>
        /// <param name="Isdot"></param>
        /// <param name="Ischeck"></param>
        /// <returns></returns>
        public static Image CreateRectangle(Color color, bool Isdot = false, bool Ischeck = false)
        {
            // Applies the same Isdot and Ischeck options as CreateEllipse to the shared 15-unit
            // square itself.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (SolidBrush SolidBrush1 = new SolidBrush(Color.FromArgb(20, 0, 0, 0)))
                {
                    using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                    {
                        g1.SmoothingMode = SmoothingMode.HighSpeed;
                        if (Isdot)
                        {
                            p1.DashPattern = new float[] { 3, 3 };
                        }
                        if (Ischeck)
                        {
                            g1.FillRectangle(SolidBrush1, rect);
                        }
                        g1.DrawRectangle(p1, rect);
                    }
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 创建修改高亮显示的标注
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static Image CreateHighlight(Color color)
        {
            // Fills the shared 15-unit square with color at alpha 40, outlines it in the full
            // color, then writes a T in the middle through DrawTextCenter with half size
            // DPIValue(6).
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                // Color.FromArgb(40, color) keeps color's red, green and blue and replaces only
                // its alpha, so the tint has the same hue as the outline.
                using (SolidBrush SolidBrush1 = new SolidBrush(Color.FromArgb(40, color)))
                {
                    using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                    {
                        g1.SmoothingMode = SmoothingMode.HighSpeed;
                        g1.FillRectangle(SolidBrush1, rect);
                        g1.DrawRectangle(p1, rect);
                        Point Center = new Point(bmp1.Width / 2, bmp1.Height / 2);
                        // The fill and outline come first so the letter is drawn on top of the
                        // tint.
                        DrawTextCenter(g1, p1, Center, PrimaryScreen.DPIValue(6), color);
                    }
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 创建修改的一个模糊标注的图形
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static Image CreateRectangleFill(Color color)
        {
            // Draws the same tinted, outlined square as CreateHighlight without the letter.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (SolidBrush SolidBrush1 = new SolidBrush(Color.FromArgb(40, color)))
                {
                    using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                    {
                        g1.SmoothingMode = SmoothingMode.HighSpeed;
                        g1.FillRectangle(SolidBrush1, rect);
                        g1.DrawRectangle(p1, rect);
                    }
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 绘制两个点之间的线条
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="pen"></param>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        public static void DrawLineEx(this Graphics graphics, Pen pen, Point point1, Point point2)
        {
            // Passes the two endpoints to DrawLines as a two-point array, which renders one
            // segment from point1 to point2.
            Point[] points = new Point[2];
            points[0] = point1;
            points[1] = point2;
            graphics.DrawLines(pen, points);
        }

        /// <summary>
        /// 创建一个小三角
        /// </summary>
        /// <returns></returns>
        public static Image CreateTextDot(bool Ischeck = false)
        {
            // Draws a T as one closed outline rather than two strokes: the points trace a top bar
            // 2*DPIValue(1) tall and a stem 2*DPIValue(1) wide centred on rect.X + rect.Width/2.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                // An unchecked icon uses CustomColor.UnCheckColor with its alpha replaced by 150;
                // a checked one uses CustomColor.CheckColor unchanged.
                Color color = Color.FromArgb(150, CustomColor.UnCheckColor);
                if (Ischeck)
                {
                    color = CustomColor.CheckColor;
                }
                using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    g1.SmoothingMode = SmoothingMode.HighSpeed;
                    // At scale 1 the outline goes (8,8), (23,8), (23,10), (16,10), (16,23),
                    // (14,23), (14,10), (8,10) and back to (8,8). The repeated last point matches
                    // the first; DrawPolygon closes the shape anyway, so it only adds a
                    // zero-length edge.
                    Point[] point = new Point[] { new Point(rect.X, rect.Y),
                    new Point(rect.X + rect.Width,rect.Y),
                    new Point(rect.X + rect.Width,rect.Y+PrimaryScreen.DPIValue(1)+PrimaryScreen.DPIValue(1)),
                    new Point(rect.X + rect.Width/2+PrimaryScreen.DPIValue(1),rect.Y+PrimaryScreen.DPIValue(1)+PrimaryScreen.DPIValue(1)),
                    new Point(rect.X + rect.Width/2+PrimaryScreen.DPIValue(1),rect.Y+rect.Height),
                    new Point(rect.X + rect.Width/2-PrimaryScreen.DPIValue(1),rect.Y+rect.Height),
                    new Point(rect.X + rect.Width/2-PrimaryScreen.DPIValue(1),rect.Y+PrimaryScreen.DPIValue(1)+PrimaryScreen.DPIValue(1)),
                    new Point(rect.X,rect.Y+PrimaryScreen.DPIValue(1)+PrimaryScreen.DPIValue(1)),
                    new Point(rect.X,rect.Y)
                    };
                    g1.DrawPolygon(p1, point);
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 生成一个复制图片
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static Image CreateCopy(Color color)
        {
            // Draws two overlapping sheets: a front square rect1 shifted down and right by
            // rect.Width/5 with side rect.Height*4/5, and the visible part of a back sheet as an
            // open polyline. At scale 1 rect1 is at (11,11) with side 12, and the back polyline
            // runs (11,20), (8,20), (8,8), (20,8), (20,11), ending on the front square's left and
            // top edges.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    g1.SmoothingMode = SmoothingMode.HighSpeed;
                    Rectangle rect1 = new Rectangle(rect.X + rect.Width / 5, rect.Y + rect.Width / 5, rect.Height * 4 / 5, rect.Height * 4 / 5);
                    Point[] point = new Point[5]{new Point(rect.X+rect.Width/5,rect.Y+rect.Width*4/5),
                    new Point(rect.X,rect.Y+rect.Width*4/5),
                    new Point(rect.X,rect.Y),
                    new Point(rect.X + rect.Width*4/5,rect.Y),
                    new Point(rect.X + rect.Width*4/5,rect.Y+rect.Width/5)};
                    // DrawLines leaves the back outline open, so no stroke crosses the front
                    // sheet.
                    g1.DrawLines(p1, point);
                    g1.DrawRectangle(p1, rect1);
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 生成一个带底色的复制图形
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static Image CreateCopyshadow(Color color)
        {
            // Same geometry as CreateCopy, but the back sheet is tinted with color at alpha 80 and
            // the front sheet is filled white.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (SolidBrush solidbrush1 = new SolidBrush(Color.FromArgb(80, color)))
                {
                    using (SolidBrush solidbrush2 = new SolidBrush(Color.White))
                    {
                        using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                        {
                            g1.SmoothingMode = SmoothingMode.HighSpeed;
                            Rectangle rect1 = new Rectangle(rect.X + rect.Width / 5, rect.Y + rect.Width / 5, rect.Height * 4 / 5, rect.Height * 4 / 5);
                            Point[] point = new Point[5]{new Point(rect.X+rect.Width/5,rect.Y+rect.Width*4/5),
                    new Point(rect.X,rect.Y+rect.Width*4/5),
                    new Point(rect.X,rect.Y),
                    new Point(rect.X + rect.Width*4/5,rect.Y),
                    new Point(rect.X + rect.Width*4/5,rect.Y+rect.Width/5)};
                            // FillPolygon closes the five points itself, so the tint also covers
                            // the region between (11,20) and (20,11), overlapping the front
                            // square's corner.
                            g1.FillPolygon(solidbrush1, point);
                            g1.DrawLines(p1, point);
                            // The white front fill must follow the tint: it covers the overlapping
                            // corner so the front sheet reads as opaque, and its outline is drawn
                            // last on top.
                            g1.FillRectangle(solidbrush2, rect1);
                            g1.DrawRectangle(p1, rect1);
                        }
                    }
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 生成一个带底色复制片
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static Image CreatePaste(Color color)
        {
            // Starts from CreateCopy's two sheets and adds three parallel diagonal strokes inside
            // the front sheet.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    g1.SmoothingMode = SmoothingMode.HighSpeed;
                    Rectangle rect1 = new Rectangle(rect.X + rect.Width / 5, rect.Y + rect.Width / 5, rect.Height * 4 / 5, rect.Height * 4 / 5);
                    Point[] point = new Point[5]{new Point(rect.X+rect.Width/5,rect.Y+rect.Width*4/5),
                    new Point(rect.X,rect.Y+rect.Width*4/5),
                    new Point(rect.X,rect.Y),
                    new Point(rect.X + rect.Width*4/5,rect.Y),
                    new Point(rect.X + rect.Width*4/5,rect.Y+rect.Width/5)};
                    g1.DrawLines(p1, point);
                    g1.DrawRectangle(p1, rect1);
                    // Smoothing switches to HighQuality only here, so the square outlines above
                    // stay aliased while the diagonals below are anti-aliased.
                    g1.SmoothingMode = SmoothingMode.HighQuality;
                    // The long diagonal is inset by a quarter of rect1's height at each end; at
                    // scale 1 rect1 is at (11,11) with side 12, so it runs from (14,20) to
                    // (20,14).
                    g1.DrawLine(p1, new Point(rect1.X + rect1.Height / 4, rect1.Y + rect1.Height - rect1.Height / 4), new Point(rect1.X + rect1.Width - rect1.Height / 4, rect1.Y + rect1.Height / 4));
                    // rect2 and rect3 are the top-left and bottom-right quarters of rect1; each
                    // gets a short diagonal inset by a third of its height. At scale 1 they are 6
                    // units square at (11,11) and (17,17), giving strokes (13,15)-(15,13) and
                    // (19,21)-(21,19).
                    Rectangle rect2 = new Rectangle(rect1.X, rect1.Y, rect1.Width / 2, rect1.Height / 2);
                    Rectangle rect3 = new Rectangle(rect1.X + rect1.Width / 2, rect1.Y + rect1.Height / 2, rect1.Width / 2, rect1.Height / 2);
                    g1.DrawLine(p1, new Point(rect2.X + rect2.Height / 3, rect2.Y + rect2.Height - rect2.Height / 3), new Point(rect2.X + rect2.Width - rect2.Height / 3, rect2.Y + rect2.Height / 3));
                    g1.DrawLine(p1, new Point(rect3.X + rect3.Height / 3, rect3.Y + rect3.Height - rect3.Height / 3), new Point(rect3.X + rect3.Width - rect3.Height / 3, rect3.Y + rect3.Height / 3));
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 带底色的复合材料
        /// </summary>
        /// <param name="color"></param>
        /// <param name="Background"></param>
        /// <returns></returns>
        public static Image Createinput(Color color, Color Background)
        {
            // Paints the whole canvas with Background, then draws in color an upward arrow
            // standing in an open tray.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (SolidBrush SolidBrush1 = new SolidBrush(Background))
            {
                using (Graphics g1 = Graphics.FromImage(bmp1))
                {
                    using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                    {
                        g1.SmoothingMode = SmoothingMode.HighQuality;
                        // As in CreateCloseIm, the fill starts one unit outside the top-left
                        // corner and reaches the right and bottom edges.
                        g1.FillRectangle(SolidBrush1, new Rectangle(-1, -1, bmp1.Size.Width + 1, bmp1.Size.Height + 1));
                        // Only rect1's X and Width are used below: X is the horizontal middle of
                        // rect and Width is half of rect's width, 15 and 7 at scale 1.
                        Rectangle rect1 = new Rectangle(rect.X + rect.Width / 2, rect.Y, rect.Width / 2, rect.Height / 2);
                        // The shaft runs from one unit below rect's top to two units above its
                        // bottom; at scale 1, from (15,9) to (15,21).
                        g1.DrawLine(p1, new Point(rect1.X, rect.Y + 1), new Point(rect1.X, rect.Y + rect.Height - 2));
                        // The two head strokes start at the tip (15,8) and drop to half of rect's
                        // height, reaching rect1.Width*3/4 to each side; 21/4 is 5 in integer
                        // math, so at scale 1 they end at (20,15) and (10,15).
                        g1.DrawLine(p1, new Point(rect1.X, rect.Y), new Point(rect1.X + rect1.Width * 3 / 4, rect.Y + rect.Height / 2));
                        g1.DrawLine(p1, new Point(rect1.X, rect.Y), new Point(rect1.X - rect1.Width * 3 / 4, rect.Y + rect.Height / 2));
                        // The tray is rect's bottom edge plus two walls rising rect1.Width*2/3
                        // from its corners; at scale 1 the base runs (8,23)-(23,23) and the walls
                        // rise 4 units to y = 19.
                        g1.DrawLine(p1, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width, rect.Y + rect.Height));
                        g1.DrawLine(p1, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X, rect.Y + rect.Height - rect1.Width * 2 / 3));
                        g1.DrawLine(p1, new Point(rect.X + rect.Width, rect.Y + rect.Height), new Point(rect.X + rect.Width, rect.Y + rect.Height - rect1.Width * 2 / 3));
                    }
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 生成OCR图标
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static Image CreateOCR(Color color)
        {
            // Draws a circle in the top-left two thirds of the shared square and a line from its
            // lower right to rect's bottom-right corner. At scale 1 the circle's box is at (8,8)
            // with side 10 and the line runs from (17,17) to (23,23); the -1 starts it one unit in
            // from the box corner, nearer the circle.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    g1.SmoothingMode = SmoothingMode.HighQuality;
                    Rectangle rect1 = new Rectangle(rect.X, rect.Y, rect.Height * 2 / 3, rect.Height * 2 / 3);
                    g1.DrawEllipse(p1, rect1);
                    g1.DrawLine(p1, new Point(rect.X + rect.Height * 2 / 3 - 1, rect.Y + rect.Height * 2 / 3 - 1), new Point(rect.X + rect.Height, rect.Y + rect.Height));
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 生成圆角矩形图标
        /// </summary>
        /// <param name="color"></param>
        /// <param name="isclick"></param>
        /// <returns></returns>
        public static Image CreateMagic(Color color, bool isclick = false)
        {
            // Uses its own grid: a 28-unit canvas with a 14-unit square at offset 7, instead of
            // the 30/15/8 layout. It draws the square's outline plus a small handle box on each
            // corner.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(7), PrimaryScreen.DPIValue(7), PrimaryScreen.DPIValue(14), PrimaryScreen.DPIValue(14));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(28), PrimaryScreen.DPIValue(28));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    g1.SmoothingMode = SmoothingMode.HighSpeed;
                    int width = PrimaryScreen.DPIValue(8);
                    using (SolidBrush solidBrush1 = new SolidBrush(Color.FromArgb(230, 230, 230)))
                    {
                        using (SolidBrush solidBrush2 = new SolidBrush(Color.White))
                        {
                            // When isclick is true the white brush takes the light grey of
                            // solidBrush1, so the background and the handle interiors switch to
                            // grey together.
                            if (isclick)
                            {
                                solidBrush2.Color = solidBrush1.Color;
                            }
                            // The fill covers the full canvas from (0,0), making the icon opaque
                            // in both states.
                            g1.FillRectangle(solidBrush2, new Rectangle(0, 0, bmp1.Size.Width, bmp1.Size.Height));
                            g1.DrawRectangle(p1, rect);
                            Point[] point = new Point[4]{new Point(rect.X,rect.Y),new Point(rect.X+rect.Width,rect.Y),
                                    new Point(rect.X,rect.Y+rect.Height),new Point(rect.X+rect.Width,rect.Y+rect.Height)};
                            // Each handle is filled with the background brush, which blanks the
                            // main outline where the handle sits, and then outlined; with half
                            // size DPIValue(2) each handle is 4 units square around a corner. All
                            // fills run before any outline, and each fill must precede its own
                            // outline or it would cover the handle's border.
                            FillRectangleCenter(g1, solidBrush2, point[0], PrimaryScreen.DPIValue(2));
                            FillRectangleCenter(g1, solidBrush2, point[1], PrimaryScreen.DPIValue(2));
                            FillRectangleCenter(g1, solidBrush2, point[2], PrimaryScreen.DPIValue(2));
                            FillRectangleCenter(g1, solidBrush2, point[3], PrimaryScreen.DPIValue(2));
                            DrawRectangleCenter(g1, p1, point[0], PrimaryScreen.DPIValue(2));
                            DrawRectangleCenter(g1, p1, point[1], PrimaryScreen.DPIValue(2));
                            DrawRectangleCenter(g1, p1, point[2], PrimaryScreen.DPIValue(2));
                            DrawRectangleCenter(g1, p1, point[3], PrimaryScreen.DPIValue(2));
                        }
                    }
                }

            }
            return bmp1;
        }

        /// <summary>
        /// 生成生成列信息图标
        /// </summary>
        /// <param name="color"></param>
        /// <param name="isclick"></param>
        /// <returns></returns>
        public static Image CreateColumn(Color color, bool isclick = false)
        {
            // Uses a 32-unit canvas with a 16-unit square at offset 8; it paints the whole canvas
            // white, or light grey when isclick is true, then outlines three thin upright bars.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(16), PrimaryScreen.DPIValue(16));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(32), PrimaryScreen.DPIValue(32));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    g1.SmoothingMode = SmoothingMode.HighSpeed;
                    // width is DPIValue(2) here and only shifts the three bars to the right.
                    int width = PrimaryScreen.DPIValue(2);
                    using (SolidBrush solidBrush1 = new SolidBrush(Color.FromArgb(230, 230, 230)))
                    {
                        using (SolidBrush solidBrush2 = new SolidBrush(Color.White))
                        {
                            if (isclick)
                            {
                                g1.FillRectangle(solidBrush1, new Rectangle(0, 0, bmp1.Size.Width, bmp1.Size.Height));
                            }
                            else
                            {
                                g1.FillRectangle(solidBrush2, new Rectangle(0, 0, bmp1.Size.Width, bmp1.Size.Height));
                            }

                            //画横线位置信息
                            g1.DrawRectangle(p1, new Rectangle(rect.X + width, rect.Y, rect.Width / 5, rect.Height));
                            // The bars are rect.Width/5 wide (3 at scale 1) and as tall as rect,
                            // starting at 0, 2/5 and 4/5 of rect's width plus width. At scale 1
                            // they start at x = 10, 16 and 22, and the last one ends at x = 25.
                            g1.DrawRectangle(p1, new Rectangle(rect.X + rect.Width * 2 / 5 + width, rect.Y, rect.Width / 5, rect.Height));
                            g1.DrawRectangle(p1, new Rectangle(rect.X + rect.Width * 4 / 5 + width, rect.Y, rect.Width / 5, rect.Height));
                        }
                    }
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 生成生成加减行信息图标
        /// </summary>
        /// <param name="color"></param>
        /// <param name="isclick"></param>
        /// <returns></returns>
        public static Image CreateLineY(Color color, bool isclick = false)
        {
            // Draws a dashed square frame with a solid vertical line through its middle, over a
            // canvas painted white or, when isclick is true, light grey.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(16), PrimaryScreen.DPIValue(16));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(32), PrimaryScreen.DPIValue(32));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    using (Pen p2 = new Pen(color, PrimaryScreen.DPIValue(1)))
                    {
                        // Only p1 is dashed; p2 keeps the default solid style for the center line.
                        p1.DashStyle = DashStyle.Dash;
                        g1.SmoothingMode = SmoothingMode.HighSpeed;
                        int width = PrimaryScreen.DPIValue(8);
                        using (SolidBrush solidBrush1 = new SolidBrush(Color.FromArgb(230, 230, 230)))
                        {
                            using (SolidBrush solidBrush2 = new SolidBrush(Color.White))
                            {
                                if (isclick)
                                {
                                    g1.FillRectangle(solidBrush1, new Rectangle(0, 0, bmp1.Size.Width, bmp1.Size.Height));
                                }
                                else
                                {
                                    g1.FillRectangle(solidBrush2, new Rectangle(0, 0, bmp1.Size.Width, bmp1.Size.Height));
                                }

                                //画横线位置信息
                                g1.DrawLine(p1, new Point(rect.X + rect.Width / 2 - width, rect.Y), new Point(rect.X + rect.Width / 2 - width, rect.Y + rect.Height));
                                // The four dashed lines sit width away from rect's middle on each
                                // side. At scale 1 the middle is 16 and width is 8, so they fall
                                // on x = 8 and 24 and y = 8 and 24, exactly along rect's edges,
                                // each spanning rect's full length.
                                g1.DrawLine(p1, new Point(rect.X + rect.Width / 2 + width, rect.Y), new Point(rect.X + rect.Width / 2 + width, rect.Y + rect.Height));
                                g1.DrawLine(p1, new Point(rect.X, rect.Y + rect.Height / 2 - width), new Point(rect.X + rect.Width, rect.Y + rect.Height / 2 - width));
                                g1.DrawLine(p1, new Point(rect.X, rect.Y + rect.Height / 2 + width), new Point(rect.X + rect.Width, rect.Y + rect.Height / 2 + width));
                                // width1 is a fixed 3 and is not passed through DPIValue, so the
                                // solid center line always stops 3 units short of rect's top and
                                // bottom; at scale 1 it runs from (16,11) to (16,21).
                                int width1 = 3;
                                g1.DrawLine(p2, new Point(rect.X + rect.Width / 2, rect.Y + width1), new Point(rect.X + rect.Width / 2, rect.Y + rect.Height - width1));
                            }
                        }
                    }
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 生成生成加减列信息图标
        /// </summary>
        /// <param name="color"></param>
        /// <param name="isclick"></param>
        /// <returns></returns>
        public static Image CreateLineX(Color color, bool isclick = false)
        {
            // Same dashed frame and background as CreateLineY, but the solid line through the
            // middle is horizontal.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(16), PrimaryScreen.DPIValue(16));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(32), PrimaryScreen.DPIValue(32));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    using (Pen p2 = new Pen(color, PrimaryScreen.DPIValue(1)))
                    {
                        p1.DashStyle = DashStyle.Dash;
                        g1.SmoothingMode = SmoothingMode.HighSpeed;
                        int width = PrimaryScreen.DPIValue(8);
                        using (SolidBrush solidBrush1 = new SolidBrush(Color.FromArgb(230, 230, 230)))
                        {
                            using (SolidBrush solidBrush2 = new SolidBrush(Color.White))
                            {
                                if (isclick)
                                {
                                    g1.FillRectangle(solidBrush1, new Rectangle(0, 0, bmp1.Size.Width, bmp1.Size.Height));
                                }
                                else
                                {
                                    g1.FillRectangle(solidBrush2, new Rectangle(0, 0, bmp1.Size.Width, bmp1.Size.Height));
                                }

                                //画横线位置信息
                                g1.DrawLine(p1, new Point(rect.X + rect.Width / 2 - width, rect.Y), new Point(rect.X + rect.Width / 2 - width, rect.Y + rect.Height));
                                g1.DrawLine(p1, new Point(rect.X + rect.Width / 2 + width, rect.Y), new Point(rect.X + rect.Width / 2 + width, rect.Y + rect.Height));
                                g1.DrawLine(p1, new Point(rect.X, rect.Y + rect.Height / 2 - width), new Point(rect.X + rect.Width, rect.Y + rect.Height / 2 - width));
                                g1.DrawLine(p1, new Point(rect.X, rect.Y + rect.Height / 2 + width), new Point(rect.X + rect.Width, rect.Y + rect.Height / 2 + width));
                                int width1 = 3;
                                // The horizontal line runs along rect's middle row, a fixed 3
                                // units in from each side; at scale 1, from (11,16) to (21,16).
                                g1.DrawLine(p2, new Point(rect.X + width1, rect.Y + rect.Height / 2), new Point(rect.X + rect.Width - width1, rect.Y + rect.Height / 2));
                            }
                        }
                    }
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 生成生成分割行信息
        /// </summary>
        /// <param name="color"></param>
        /// <param name="isclick"></param>
        /// <returns></returns>
        public static Image CreateSplitLineY(Color color, bool isclick = false)
        {
            // Same dashed frame and background as CreateLineY, with the vertical center line drawn
            // in red.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(16), PrimaryScreen.DPIValue(16));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(32), PrimaryScreen.DPIValue(32));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    using (Pen p2 = new Pen(color, PrimaryScreen.DPIValue(1)))
                    {
                        p1.DashStyle = DashStyle.Dash;
                        g1.SmoothingMode = SmoothingMode.HighSpeed;
                        int width = PrimaryScreen.DPIValue(8);
                        using (SolidBrush solidBrush1 = new SolidBrush(Color.FromArgb(230, 230, 230)))
                        {
                            using (SolidBrush solidBrush2 = new SolidBrush(Color.White))
                            {
                                if (isclick)
                                {
                                    g1.FillRectangle(solidBrush1, new Rectangle(0, 0, bmp1.Size.Width, bmp1.Size.Height));
                                }
                                else
                                {
                                    g1.FillRectangle(solidBrush2, new Rectangle(0, 0, bmp1.Size.Width, bmp1.Size.Height));
                                }

                                //画横线位置信息
                                g1.DrawLine(p1, new Point(rect.X + rect.Width / 2 - width, rect.Y), new Point(rect.X + rect.Width / 2 - width, rect.Y + rect.Height));
                                g1.DrawLine(p1, new Point(rect.X + rect.Width / 2 + width, rect.Y), new Point(rect.X + rect.Width / 2 + width, rect.Y + rect.Height));
                                g1.DrawLine(p1, new Point(rect.X, rect.Y + rect.Height / 2 - width), new Point(rect.X + rect.Width, rect.Y + rect.Height / 2 - width));
                                g1.DrawLine(p1, new Point(rect.X, rect.Y + rect.Height / 2 + width), new Point(rect.X + rect.Width, rect.Y + rect.Height / 2 + width));
                                int width1 = 3;
                                // Pens.Red is a shared system pen one unit wide and not scaled
                                // through DPIValue; it must not be disposed, so it stays outside
                                // any using block.
                                g1.DrawLine(Pens.Red, new Point(rect.X + rect.Width / 2, rect.Y + width1), new Point(rect.X + rect.Width / 2, rect.Y + rect.Height - width1));
                            }
                        }
                    }
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 生成生成分割加减列信息图标
        /// </summary>
        /// <param name="color"></param>
        /// <param name="isclick"></param>
        /// <returns></returns>
        public static Image CreateSplitLineX(Color color, bool isclick = false)
        {
            // Same dashed frame and background as CreateLineX, with the horizontal center line
            // drawn in the shared red system pen.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(16), PrimaryScreen.DPIValue(16));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(32), PrimaryScreen.DPIValue(32));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    using (Pen p2 = new Pen(color, PrimaryScreen.DPIValue(1)))
                    {
                        p1.DashStyle = DashStyle.Dash;
                        g1.SmoothingMode = SmoothingMode.HighSpeed;
                        int width = PrimaryScreen.DPIValue(8);
                        using (SolidBrush solidBrush1 = new SolidBrush(Color.FromArgb(230, 230, 230)))
                        {
                            using (SolidBrush solidBrush2 = new SolidBrush(Color.White))
                            {
                                if (isclick)
                                {
                                    g1.FillRectangle(solidBrush1, new Rectangle(0, 0, bmp1.Size.Width, bmp1.Size.Height));
                                }
                                else
                                {
                                    g1.FillRectangle(solidBrush2, new Rectangle(0, 0, bmp1.Size.Width, bmp1.Size.Height));
                                }

                                //画横线位置信息
                                g1.DrawLine(p1, new Point(rect.X + rect.Width / 2 - width, rect.Y), new Point(rect.X + rect.Width / 2 - width, rect.Y + rect.Height));
                                g1.DrawLine(p1, new Point(rect.X + rect.Width / 2 + width, rect.Y), new Point(rect.X + rect.Width / 2 + width, rect.Y + rect.Height));
                                g1.DrawLine(p1, new Point(rect.X, rect.Y + rect.Height / 2 - width), new Point(rect.X + rect.Width, rect.Y + rect.Height / 2 - width));
                                g1.DrawLine(p1, new Point(rect.X, rect.Y + rect.Height / 2 + width), new Point(rect.X + rect.Width, rect.Y + rect.Height / 2 + width));
                                int width1 = 3;
                                g1.DrawLine(Pens.Red, new Point(rect.X + width1, rect.Y + rect.Height / 2), new Point(rect.X + rect.Width - width1, rect.Y + rect.Height / 2));
                            }
                        }
                    }
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 生成生成表格信息
        /// </summary>
        /// <param name="color"></param>
        /// <param name="isclick"></param>
        /// <returns></returns>
        public static Image CreateTable(Color color, bool isclick = false)
        {
            // Draws a 2-by-2 grid of solid lines over a canvas painted white or, when isclick is
            // true, light grey.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(16), PrimaryScreen.DPIValue(16));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(32), PrimaryScreen.DPIValue(32));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    g1.SmoothingMode = SmoothingMode.HighSpeed;
                    // width is DPIValue(8), half of rect's side, so offsets of plus or minus width
                    // from rect's middle land on rect's edges.
                    int width = PrimaryScreen.DPIValue(8);
                    using (SolidBrush solidBrush1 = new SolidBrush(Color.FromArgb(230, 230, 230)))
                    {
                        using (SolidBrush solidBrush2 = new SolidBrush(Color.White))
                        {
                            if (isclick)
                            {
                                g1.FillRectangle(solidBrush1, new Rectangle(0, 0, bmp1.Size.Width, bmp1.Size.Height));
                            }
                            else
                            {
                                g1.FillRectangle(solidBrush2, new Rectangle(0, 0, bmp1.Size.Width, bmp1.Size.Height));
                            }

                            //画横线位置信息
                            g1.DrawLine(p1, new Point(rect.X + rect.Width / 2 - width, rect.Y), new Point(rect.X + rect.Width / 2 - width, rect.Y + rect.Height));
                            // At scale 1 the three vertical and three horizontal lines fall at 8,
                            // 16 and 24, so the outer ones trace rect's border and the middle ones
                            // split it into four 8-unit cells.
                            g1.DrawLine(p1, new Point(rect.X + rect.Width / 2, rect.Y), new Point(rect.X + rect.Width / 2, rect.Y + rect.Height));
                            g1.DrawLine(p1, new Point(rect.X + rect.Width / 2 + width, rect.Y), new Point(rect.X + rect.Width / 2 + width, rect.Y + rect.Height));
                            g1.DrawLine(p1, new Point(rect.X, rect.Y + rect.Height / 2 - width), new Point(rect.X + rect.Width, rect.Y + rect.Height / 2 - width));
                            g1.DrawLine(p1, new Point(rect.X, rect.Y + rect.Height / 2), new Point(rect.X + rect.Width, rect.Y + rect.Height / 2));
                            g1.DrawLine(p1, new Point(rect.X, rect.Y + rect.Height / 2 + width), new Point(rect.X + rect.Width, rect.Y + rect.Height / 2 + width));
                        }
                    }
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 生成生成加减移动位置信息图标
        /// </summary>
        /// <param name="color"></param>
        /// <param name="isclick"></param>
        /// <returns></returns>
        public static Image CreateLineMove(Color color, bool isclick = false)
        {
            // Draws a solid cross through rect's middle with a small white handle box on each of
            // its four ends, over a white or light grey canvas.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(16), PrimaryScreen.DPIValue(16));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(32), PrimaryScreen.DPIValue(32));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    using (Pen p2 = new Pen(color, PrimaryScreen.DPIValue(1)))
                    {
                        p1.DashStyle = DashStyle.Dash;
                        g1.SmoothingMode = SmoothingMode.HighSpeed;
                        int width = PrimaryScreen.DPIValue(8);
                        using (SolidBrush solidBrush1 = new SolidBrush(Color.FromArgb(230, 230, 230)))
                        {
                            using (SolidBrush solidBrush2 = new SolidBrush(Color.White))
                            {
                                if (isclick)
                                {
                                    g1.FillRectangle(solidBrush1, new Rectangle(0, 0, bmp1.Size.Width, bmp1.Size.Height));
                                }
                                else
                                {
                                    g1.FillRectangle(solidBrush2, new Rectangle(0, 0, bmp1.Size.Width, bmp1.Size.Height));
                                }

                                //画横线位置信息
                                int width1 = 2;
                                // width1 is a fixed 2, not scaled; at scale 1 the horizontal arm
                                // runs from (10,16) to (22,16) and the vertical arm from (16,10)
                                // to (16,22).
                                g1.DrawLine(p2, new Point(rect.X + width1, rect.Y + rect.Height / 2), new Point(rect.X + rect.Width - width1, rect.Y + rect.Height / 2));
                                g1.DrawLine(p2, new Point(rect.X + rect.Width / 2, rect.Y + width1), new Point(rect.X + rect.Width / 2, rect.Y + rect.Height - width1));
                                // The handle centers are the four arm ends, in the order top,
                                // bottom, left, right.
                                Point[] point = new Point[4] { new Point(rect.X + rect.Width / 2, rect.Y + width1),
                                new Point(rect.X + rect.Width / 2, rect.Y + rect.Height - width1),
                                new Point(rect.X + width1, rect.Y + rect.Height / 2),
                                new Point(rect.X + rect.Width - width1, rect.Y + rect.Height / 2),
                                };
                                for (int i = 0; i < 4; i++)
                                {
                                    // Each handle is filled with the shared Brushes.White before
                                    // its outline, so the arm end is hidden under the handle and
                                    // the border is drawn over it; at scale 1 each handle is 4
                                    // units square.
                                    FillRectangleCenter(g1, Brushes.White, point[i], PrimaryScreen.DPIValue(2));
                                    DrawRectangleCenter(g1, p2, point[i], PrimaryScreen.DPIValue(2));
                                }

                            }
                        }
                    }
                }
            }
            return bmp1;
        }

        /// <summary>
        ///  生成画文字的方法
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="text">文字</param>
        /// <param name="font">字体</param>
        /// <param name="textColor">文字颜色</param>
        /// <param name="rect">文字所在的矩形</param>
        public static void Drawtextcenter(Graphics g, string text, Font font, Color textColor, Rectangle rect)
        {
            // Both alignments are Near, so the text starts at rect's top-left corner and wraps
            // within its width, and DrawString clips what falls outside rect. The caller keeps
            // ownership of g and font; only the format and brush created here are disposed.
            using (StringFormat drawFormat = new StringFormat() { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Near })
            {
                using (Brush textBrush = new SolidBrush(textColor))
                {
                    g.DrawString(text, font, textBrush, rect, drawFormat);
                }
            }
        }

        /// <summary>
        /// 梯度图图标
        /// </summary>
        /// <returns></returns>
        public static Image CreateMosaic(Color color)
        {
            // Outlines the shared 15-unit square and tints two of its quarters in color's hue: the
            // top-left at alpha 100 and the bottom-right at alpha 40.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (SolidBrush solidBrush1 = new SolidBrush(Color.FromArgb(100, color)))
                {
                    using (SolidBrush solidBrush2 = new SolidBrush(Color.FromArgb(40, color)))
                    {
                        using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                        {
                            g1.SmoothingMode = SmoothingMode.HighSpeed;
                            // rect.Width/2 is 7 at scale 1, so the quarters are 7 units square at
                            // (8,8) and (15,15); the lower one ends at 22 while the outline runs
                            // along 23.
                            g1.FillRectangle(solidBrush1, new Rectangle(rect.X, rect.Y, rect.Width / 2, rect.Height / 2));
                            g1.FillRectangle(solidBrush2, new Rectangle(rect.X + rect.Width / 2, rect.Y + rect.Height / 2, rect.Width / 2, rect.Height / 2));
                            g1.DrawRectangle(p1, rect);
                        }
                    }
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 高斯模糊的图标
        /// </summary>
        /// <returns></returns>
        public static Image CreateGaus(Color color)
        {
            // Outlines the shared square and draws inside it the same three parallel diagonals
            // CreatePaste puts on its front sheet, sized to the whole square.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    g1.SmoothingMode = SmoothingMode.HighSpeed;
                    g1.DrawRectangle(p1, rect);
                    // At scale 1 the long stroke runs (11,20)-(20,11); the quarter rectangles
                    // below are 7 units square at (8,8) and (15,15), with 7/3 = 2 as the inset,
                    // giving (10,13)-(13,10) and (17,20)-(20,17).
                    g1.DrawLine(p1, new Point(rect.X + rect.Height / 4, rect.Y + rect.Height - rect.Height / 4), new Point(rect.X + rect.Width - rect.Height / 4, rect.Y + rect.Height / 4));
                    Rectangle rect2 = new Rectangle(rect.X, rect.Y, rect.Width / 2, rect.Height / 2);
                    Rectangle rect3 = new Rectangle(rect.X + rect.Width / 2, rect.Y + rect.Height / 2, rect.Width / 2, rect.Height / 2);
                    g1.DrawLine(p1, new Point(rect2.X + rect2.Height / 3, rect2.Y + rect2.Height - rect2.Height / 3), new Point(rect2.X + rect2.Width - rect2.Height / 3, rect2.Y + rect2.Height / 3));
                    g1.DrawLine(p1, new Point(rect3.X + rect3.Height / 3, rect3.Y + rect3.Height - rect3.Height / 3), new Point(rect3.X + rect3.Width - rect3.Height / 3, rect3.Y + rect3.Height / 3));
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 创建一个撤销箭头
        /// </summary>
        /// <returns></returns>
        public static Image CreateUndo(Color color)
        {
            // Draws a left-pointing arrow: a shaft across the middle of the shared square and two
            // head strokes meeting at its left end.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    g1.SmoothingMode = SmoothingMode.HighQuality;
                    // The shaft starts one unit right of rect.X, so at scale 1 it runs from (9,15)
                    // to (23,15) while the head tip sits at (8,15).
                    g1.DrawLine(p1, new Point(rect.X + 1, rect.Y + rect.Height / 2), new Point(rect.X + rect.Width, rect.Y + rect.Height / 2));
                    Rectangle rect1 = new Rectangle(rect.X, rect.Y, rect.Width / 2, rect.Height / 2);
                    // rect1 is the top-left quarter of rect, 7 units square at scale 1. The upper
                    // stroke goes from the tip (8,15) to (13,10); the lower one ends at rect1.Y +
                    // rect.Height - rect1.Height/3, which is (13,21), so the head reaches 5 units
                    // up and 6 down.
                    g1.DrawLine(p1, new Point(rect1.X, rect1.Y + rect1.Height), new Point(rect1.X + rect1.Width - rect1.Height / 3, rect1.Y + rect1.Height / 3));
                    g1.DrawLine(p1, new Point(rect1.X, rect1.Y + rect1.Height), new Point(rect1.X + rect1.Width - rect1.Height / 3, rect1.Y + rect.Height - rect1.Height / 3));
                    Rectangle rect2 = new Rectangle(rect.X, rect.Y + rect.Height / 2, rect.Width, rect.Height);
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 绘制一个重做箭头
        /// </summary>
        /// <returns></returns>
        public static Image CreateRedo(Color color)
        {
            // Mirrors CreateUndo: at scale 1 the shaft runs from (8,15) to (21,15), and rect1, the
            // top-right quarter at (15,8), gives head strokes from (17,10) and (17,21) that meet
            // at the tip (22,15).
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    g1.SmoothingMode = SmoothingMode.HighQuality;
                    g1.DrawLine(p1, new Point(rect.X, rect.Y + rect.Height / 2), new Point(rect.X + rect.Width - 2, rect.Y + rect.Height / 2));
                    Rectangle rect1 = new Rectangle(rect.X + rect.Width / 2, rect.Y, rect.Width / 2, rect.Height / 2);
                    g1.DrawLine(p1, new Point(rect1.X + rect1.Height / 3, rect1.Y + rect1.Height / 3), new Point(rect1.X + rect1.Width, rect1.Y + rect1.Width));
                    g1.DrawLine(p1, new Point(rect1.X + rect1.Height / 3, rect.Y + rect.Height - rect1.Height / 3), new Point(rect1.X + rect1.Width, rect1.Y + rect1.Width));
                    Rectangle rect2 = new Rectangle(rect.X, rect.Y + rect.Height / 2, rect.Width, rect.Height);
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 绘制一个另存为图标
        /// </summary>
        /// <returns></returns>
        public static Image CreateSave(Color color)
        {
            // Draws a disk-like outline: a square with its top-right corner cut off, a short bar
            // near the top, and an open label box rising from the bottom edge.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    g1.SmoothingMode = SmoothingMode.HighQuality;
                    // At scale 1 the outline runs (8,8), (19,8), (23,11), (23,23), (8,23) and back
                    // to (8,8); rect.Width*3/4 is 45/4, which integer division makes 11, and
                    // repeating the first point closes the shape through DrawLines.
                    Point[] point = new Point[] { new Point(rect.X, rect.Y), new Point(rect.X + rect.Width * 3 / 4, rect.Y),
                        new Point(rect.X+rect.Width,rect.Y+rect.Height/4),new Point(rect.X+rect.Width, rect.Y + rect.Height),
                        new Point(rect.X, rect.Y + rect.Height),new Point(rect.X,rect.Y)
                    };
                    g1.DrawLines(p1, point);
                    // The bar sits a fifth of the way down (y = 11 at scale 1) and spans the
                    // middle half of the width, x = 11 to 19.
                    g1.DrawLine(p1, new Point(rect.X + rect.Width / 4, rect.Y + rect.Height / 5), new Point(rect.X + rect.Width * 3 / 4, rect.Y + rect.Height / 5));
                    // The label is a three-sided box from the bottom edge up to half height:
                    // (11,23), (11,15), (20,15), (20,23) at scale 1.
                    Point[] point1 = new Point[] { new Point(rect.X + rect.Width / 5, rect.Y + rect.Height), new Point(rect.X + rect.Width / 5, rect.Y + rect.Height / 2),
                    new Point(rect.X + rect.Width * 4 / 5,rect.Y + rect.Height/2), new Point(rect.X + rect.Width *4/5, rect.Y + rect.Height) };
                    g1.DrawLines(p1, point1);
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 绘制一个关闭按钮图标
        /// </summary>
        /// <returns></returns>
        public static Image CreateClose(Color color)
        {
            // A one-unit X in the given color, inset by rect.Height/8, which is 1 at scale 1, so
            // the strokes run (9,9)-(22,22) and (9,22)-(22,9). CreateBtnClose draws a heavier
            // fixed red X with a larger inset.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    g1.SmoothingMode = SmoothingMode.HighQuality;
                    g1.DrawLine(p1, new Point(rect.X + rect.Height / 8, rect.Y + rect.Height / 8), new Point(rect.X + rect.Width - rect.Height / 8, rect.Y + rect.Height - rect.Height / 8));
                    g1.DrawLine(p1, new Point(rect.X + rect.Height / 8, rect.Y + rect.Height - rect.Height / 8), new Point(rect.X + rect.Width - rect.Height / 8, rect.Y + rect.Height / 8));
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 绘制一个多边形（任意边数）-温故知新
        /// </summary>
        /// <param name="color"></param>
        /// <param name="Isdot"></param>
        /// <param name="Ischeck"></param>
        /// <returns></returns>
        public static Image CreatePolygon(Color color, bool Isdot = false, bool Ischeck = false)
        {
            //多边形模糊！
            if (color == Color.FromArgb(120, 120, 120))
            {
                // Only an opaque color equal to Color.FromArgb(120,120,120) is made translucent
                // here, with alpha 165. Color equality compares more than the ARGB value, so a
                // named or known color with the same components does not match.
                color = Color.FromArgb(165, color);
            }
            // Draws a two-unit diagonal from the bottom-left to the top-right of the shared
            // square, then crosses it with a two-unit white stroke.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p2 = new Pen(Color.White, PrimaryScreen.DPIValue(2)))
                {
                    using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(2)))
                    {
                        g1.SmoothingMode = SmoothingMode.HighQuality;
                        g1.DrawLine(p1, new Point(rect.X, rect.Y + rect.Width), new Point(rect.X + rect.Width, rect.Y));
                        // The white stroke starts at the left edge at half height and falls at a
                        // 45-degree slope; at scale 1 it runs from (8,15) to (23,30), the bitmap's
                        // bottom edge, and crosses the diagonal y = 31 - x at (12,19), where its
                        // white covers the colored line.
                        g1.DrawLine(p2, new Point(rect.X, rect.Y + rect.Height / 2), new Point(rect.X + rect.Width, rect.Y + rect.Height + rect.Height / 2));
                    }
                }
                return bmp1;
            }
        }

        /// <summary>
        /// 绘制一个线段
        /// </summary>
        /// <param name="color"></param>
        /// <param name="Isdot"></param>
        /// <param name="Ischeck"></param>
        /// <returns></returns>
        public static Image CreateLine(Color color, bool Isdot = false, bool Ischeck = false)
        {
            // Draws a one-unit diagonal from the bottom-left to the top-right of the shared
            // square; at scale 1, from (8,23) to (23,8).
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                // SolidBrush1 is a Pen here: a DPIValue(6)-wide black stroke at alpha 20 that
                // forms a soft band behind the line when Ischeck is true.
                using (Pen SolidBrush1 = new Pen(Color.FromArgb(20, 0, 0, 0), PrimaryScreen.DPIValue(6)))
                {
                    using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                    {
                        g1.SmoothingMode = SmoothingMode.HighQuality;
                        if (Isdot)
                        {
                            // The dash pattern applies only to p1, the visible line, never to the
                            // band.
                            p1.DashPattern = new float[] { 3, 3 };
                        }
                        if (Ischeck)
                        {
                            // The band is drawn before the main line so the line stays on top at
                            // full color.
                            g1.DrawLine(SolidBrush1, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width, rect.Y));
                        }
                        g1.DrawLine(p1, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width, rect.Y));
                    }
                }
                return bmp1;
            }
        }

        /// <summary>
        /// 绘制一个箭头
        /// </summary>
        /// <param name="color"></param>
        /// <param name="Isdot"></param>
        /// <param name="Ischeck"></param>
        /// <returns></returns>
        public static Image CreateLineArrow(Color color, bool Isdot = false, bool Ischeck = false)
        {
            // Draws a diagonal with an open head at both ends: the main line uses the given color,
            // dashed when Isdot is true, while the four head strokes always use a fixed grey pen.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p2 = new Pen(Color.FromArgb(152, 152, 152), PrimaryScreen.DPIValue(1)))
                {
                    using (Pen SolidBrush1 = new Pen(Color.FromArgb(20, 0, 0, 0), PrimaryScreen.DPIValue(6)))
                    {
                        using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                        {
                            g1.SmoothingMode = SmoothingMode.HighQuality;
                            if (Isdot)
                            {
                                p1.DashPattern = new float[] { 3, 3 };
                            }
                            if (Ischeck)
                            {
                                // When Ischeck is true, all five segments are first traced with
                                // the wide translucent pen so the whole arrow, heads included,
                                // gets a soft band beneath it.
                                g1.DrawLine(SolidBrush1, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width, rect.Y));
                                g1.DrawLine(SolidBrush1, new Point(rect.X + rect.Width * 2 / 3, rect.Y), new Point(rect.X + rect.Width, rect.Y));
                                g1.DrawLine(SolidBrush1, new Point(rect.X + rect.Width, rect.Y), new Point(rect.X + rect.Width, rect.Y + rect.Height / 3));
                                g1.DrawLine(SolidBrush1, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width / 3, rect.Y + rect.Height));
                                g1.DrawLine(SolidBrush1, new Point(rect.X, rect.Y + rect.Height * 2 / 3), new Point(rect.X, rect.Y + rect.Height));
                            }
                            g1.DrawLine(p1, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width, rect.Y));
                            // The heads are corner brackets a third of the square long: at scale 1
                            // the top-right one is (18,8)-(23,8) and (23,8)-(23,13), the
                            // bottom-left one (8,23)-(13,23) and (8,18)-(8,23).
                            g1.DrawLine(p2, new Point(rect.X + rect.Width * 2 / 3, rect.Y), new Point(rect.X + rect.Width, rect.Y));
                            g1.DrawLine(p2, new Point(rect.X + rect.Width, rect.Y), new Point(rect.X + rect.Width, rect.Y + rect.Height / 3));
                            g1.DrawLine(p2, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width / 3, rect.Y + rect.Height));
                            g1.DrawLine(p2, new Point(rect.X, rect.Y + rect.Height * 2 / 3), new Point(rect.X, rect.Y + rect.Height));
                        }
                    }
                }
                return bmp1;
            }
        }

        /// <summary>
        /// 创建一个单向箭头图形
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static Image CreateArrow(Color color)
        {
            // A single-headed arrow: the diagonal plus a bracket at the top-right only, its arms
            // half the square long; at scale 1 they run (15,8)-(23,8) and (23,8)-(23,15).
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    g1.SmoothingMode = SmoothingMode.HighQuality;
                    g1.DrawLine(p1, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width, rect.Y));
                    g1.DrawLine(p1, new Point(rect.X + rect.Width / 2, rect.Y), new Point(rect.X + rect.Width, rect.Y));
                    g1.DrawLine(p1, new Point(rect.X + rect.Width, rect.Y), new Point(rect.X + rect.Width, rect.Y + rect.Height / 2));
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 创建一个双向箭头图形
        /// </summary>
        /// <param name="Ischeck"></param>
        /// <returns></returns>
        public static Image CreateArrowBoth(bool Ischeck = false)
        {
            // Same shape as CreateLineArrow, but with no band or dash option and all five segments
            // in one pen.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            // The unchecked color is grey 120 at alpha 150; when Ischeck is true
            // CustomColor.CheckColor replaces it.
            Color color = Color.FromArgb(150, 120, 120, 120);
            if (Ischeck) color = CustomColor.CheckColor;
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p2 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    g1.SmoothingMode = SmoothingMode.HighQuality;
                    g1.DrawLine(p2, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width, rect.Y));
                    g1.DrawLine(p2, new Point(rect.X + rect.Width * 2 / 3, rect.Y), new Point(rect.X + rect.Width, rect.Y));
                    g1.DrawLine(p2, new Point(rect.X + rect.Width, rect.Y), new Point(rect.X + rect.Width, rect.Y + rect.Height / 3));
                    g1.DrawLine(p2, new Point(rect.X, rect.Y + rect.Height * 2 / 3), new Point(rect.X, rect.Y + rect.Height));
                    g1.DrawLine(p2, new Point(rect.X + rect.Width / 3, rect.Y + rect.Height), new Point(rect.X, rect.Y + rect.Height));
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 绘制文字图标
        /// </summary>
        /// <returns></returns>
        public static Image CreateText(Color color)
        {
            // A plain T in one-unit strokes: a bar along the top of the shared square and a stem
            // down its middle; at scale 1 the bar runs (8,8)-(23,8) and the stem (15,8)-(15,23).
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                {
                    g1.SmoothingMode = SmoothingMode.HighSpeed;
                    g1.DrawLine(p1, new Point(rect.X, rect.Y), new Point(rect.X + rect.Width, rect.Y));
                    g1.DrawLine(p1, new Point(rect.X + rect.Width / 2, rect.Y), new Point(rect.X + rect.Width / 2, rect.Y + rect.Height));
                }
            }
            return bmp1;
        }

        #region 编辑绘制图标

        /// <summary>
        ///  绘制一个矩形的图标
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static Image EditRectangle(Color color, bool ischeck = false)
        {
            // Draws a color swatch: a square of half side DPIValue(8) filled with color and
            // outlined in black; when ischeck is true a white square of half side DPIValue(4) with
            // its own outline is added in the middle. At scale 1 the outer square spans 7 to 23
            // and the inner one 11 to 19.
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (SolidBrush solidBrush1 = new SolidBrush(Color.White))
                {
                    // new Pen(Color.Black) gets the default width of one, not scaled through
                    // DPIValue.
                    using (Pen p1 = new Pen(Color.Black))
                    {
                        using (SolidBrush solidBrush = new SolidBrush(color))
                        {
                            g1.SmoothingMode = SmoothingMode.HighSpeed;
                            Point Center = new Point(bmp1.Width / 2, bmp1.Height / 2);
                            FillRectangleCenter(g1, solidBrush, Center, PrimaryScreen.DPIValue(8));
                            DrawRectangleCenter(g1, p1, Center, PrimaryScreen.DPIValue(8));
                            if (ischeck)
                            {
                                // The inner fill comes after the outer outline and the inner
                                // outline last, so each outline sits on top of the fill beneath
                                // it.
                                FillRectangleCenter(g1, solidBrush1, Center, PrimaryScreen.DPIValue(4));
                                DrawRectangleCenter(g1, p1, Center, PrimaryScreen.DPIValue(4));
                            }
                        }
                    }
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 绘制一个多边形图标
        /// </summary>
        /// <param name="ischeck"></param>
        /// <returns></returns>
        public static Image EditCross(bool ischeck = false)
        {
            // Outlines a plus sign as one polygon: arms reach DPIValue(8) from the center and are
            // 2*DPIValue(1) thick, in the checked or unchecked color chosen as in CreateTextDot.
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                Color color = Color.FromArgb(150, CustomColor.UnCheckColor);
                if (ischeck)
                {
                    color = CustomColor.CheckColor;
                }
                using (Pen p1 = new Pen(color))
                {
                    g1.SmoothingMode = SmoothingMode.HighSpeed;
                    Point Center = new Point(bmp1.Width / 2, bmp1.Height / 2);
                    // rect only supplies the arm ends: the edges of the square of half side
                    // DPIValue(8) around the center.
                    Rectangle rect = new Rectangle(Center.X - PrimaryScreen.DPIValue(8), Center.Y - PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8) * 2, PrimaryScreen.DPIValue(8) * 2);
                    // The thirteen points walk around the plus starting at the top arm's left
                    // corner; at scale 1 with center (15,15) the vertical arm covers x 14 to 16
                    // from y 7 to 23 and the horizontal arm covers y 14 to 16 from x 7 to 23. The
                    // last point repeats the first.
                    g1.DrawPolygon(p1, new Point[]{
                    new Point(Center.X-PrimaryScreen.DPIValue(1),rect.Y),
                    new Point(Center.X+PrimaryScreen.DPIValue(1),rect.Y),
                    new Point(Center.X+PrimaryScreen.DPIValue(1),Center.Y-PrimaryScreen.DPIValue(1)),
                    new Point(rect.X+rect.Width,Center.Y-PrimaryScreen.DPIValue(1)),
                    new Point(rect.X+rect.Width,Center.Y+PrimaryScreen.DPIValue(1)),
                    new Point(Center.X+PrimaryScreen.DPIValue(1),Center.Y+PrimaryScreen.DPIValue(1)),
                    new Point(Center.X+PrimaryScreen.DPIValue(1),rect.Y+rect.Height),
                    new Point(Center.X-PrimaryScreen.DPIValue(1),rect.Y+rect.Height),
                    new Point(Center.X-PrimaryScreen.DPIValue(1),Center.Y+PrimaryScreen.DPIValue(1)),
                    new Point(rect.X,Center.Y+PrimaryScreen.DPIValue(1)),
                    new Point(rect.X,Center.Y-PrimaryScreen.DPIValue(1)),
                    new Point(Center.X-PrimaryScreen.DPIValue(1),Center.Y-PrimaryScreen.DPIValue(1)),
                    new Point(Center.X-PrimaryScreen.DPIValue(1),rect.Y),});
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 绘制一个柔和的矩形图标
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static Image EditRectangleCus(Color color, bool ischeck = false)
        {
            // Draws a 16-unit square centred on the canvas with a black outline and tints its
            // top-left quarter at alpha 100 and bottom-right quarter at alpha 40 in color, the
            // same pattern CreateMosaic uses on its smaller square.
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(Color.Black))
                {
                    using (SolidBrush solidBrush1 = new SolidBrush(Color.FromArgb(100, color)))
                    {
                        using (SolidBrush solidBrush2 = new SolidBrush(Color.FromArgb(40, color)))
                        {
                            g1.SmoothingMode = SmoothingMode.HighSpeed;
                            Point Center = new Point(bmp1.Width / 2, bmp1.Height / 2);
                            Rectangle rect = new Rectangle(Center.X - PrimaryScreen.DPIValue(8), Center.Y - PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8) * 2, PrimaryScreen.DPIValue(8) * 2);
                            // The quarters are rect.Width/2 square; at scale 1 they are 8 units at
                            // (7,7) and (15,15), so they meet exactly at the center.
                            g1.FillRectangle(solidBrush1, new Rectangle(rect.X, rect.Y, rect.Width / 2, rect.Height / 2));
                            g1.FillRectangle(solidBrush2, new Rectangle(rect.X + rect.Width / 2, rect.Y + rect.Height / 2, rect.Width / 2, rect.Height / 2));
                            DrawRectangleCenter(g1, p1, Center, PrimaryScreen.DPIValue(8));
                        }
                    }
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 绘制一个工具条专用的矩形图标
        /// </summary>
        /// <param name="color"></param>
        /// <param name="ischeck"></param>
        /// <returns></returns>
        public static Image EditRectangleTool(Color color, bool ischeck = false)
        {
            // Produces the same drawing as EditRectangle: a color swatch with a black outline and,
            // when ischeck is true, a white inner square.
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                using (Pen p1 = new Pen(Color.Black))
                {
                    using (SolidBrush solidBrush1 = new SolidBrush(Color.White))
                    {
                        using (SolidBrush solidBrush = new SolidBrush(color))
                        {
                            g1.SmoothingMode = SmoothingMode.HighSpeed;
                            Point Center = new Point(bmp1.Width / 2, bmp1.Height / 2);
                            FillRectangleCenter(g1, solidBrush, Center, PrimaryScreen.DPIValue(8));
                            DrawRectangleCenter(g1, p1, Center, PrimaryScreen.DPIValue(8));
                            if (ischeck)
                            {
                                FillRectangleCenter(g1, solidBrush1, Center, PrimaryScreen.DPIValue(4));
                                DrawRectangleCenter(g1, p1, Center, PrimaryScreen.DPIValue(4));
                            }
                        }
                    }
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 创建一个小三角--工具条专用
        /// </summary>
        /// <returns></returns>
        public static Image CreateTextDotTool(bool Ischeck = false)
        {
            // Traces the same T outline as CreateTextDot, with the same checked and unchecked
            // colors.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                Color color = Color.FromArgb(150, CustomColor.UnCheckColor);
                if (Ischeck)
                {
                    color = CustomColor.CheckColor;
                }
                using (Pen p2 = new Pen(Color.Silver, 1))
                {
                    using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                    {
                        g1.SmoothingMode = SmoothingMode.HighSpeed;
                        Point[] point = new Point[] { new Point(rect.X, rect.Y),
                            new Point(rect.X + rect.Width,rect.Y),
                            new Point(rect.X + rect.Width,rect.Y+PrimaryScreen.DPIValue(1)+PrimaryScreen.DPIValue(1)),
                            new Point(rect.X + rect.Width/2+PrimaryScreen.DPIValue(1),rect.Y+PrimaryScreen.DPIValue(1)+PrimaryScreen.DPIValue(1)),
                            new Point(rect.X + rect.Width/2+PrimaryScreen.DPIValue(1),rect.Y+rect.Height),
                            new Point(rect.X + rect.Width/2-PrimaryScreen.DPIValue(1),rect.Y+rect.Height),
                            new Point(rect.X + rect.Width/2-PrimaryScreen.DPIValue(1),rect.Y+PrimaryScreen.DPIValue(1)+PrimaryScreen.DPIValue(1)),
                            new Point(rect.X,rect.Y+PrimaryScreen.DPIValue(1)+PrimaryScreen.DPIValue(1)),
                            new Point(rect.X,rect.Y)
                        };
                        g1.DrawPolygon(p1, point);

                    }
                }
            }
            return bmp1;
        }

        /// <summary>
        /// 创建一个小三角--工具条专用--自定义颜色
        /// </summary>
        /// <returns></returns>
        public static Image CreateTextDotToolP(bool Ischeck, Color colors)
        {
            // Same T outline as CreateTextDot, but a checked icon uses the caller's colors value
            // instead of CustomColor.CheckColor; an unchecked one still uses UnCheckColor at alpha
            // 150.
            Rectangle rect = new Rectangle(PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(8), PrimaryScreen.DPIValue(15), PrimaryScreen.DPIValue(15));
            Bitmap bmp1 = new Bitmap(PrimaryScreen.DPIValue(30), PrimaryScreen.DPIValue(30));
            using (Graphics g1 = Graphics.FromImage(bmp1))
            {
                Color color = Color.FromArgb(150, CustomColor.UnCheckColor);
                if (Ischeck)
                {
                    color = colors;
                }
                using (Pen p2 = new Pen(Color.Silver, 1))
                {
                    using (Pen p1 = new Pen(color, PrimaryScreen.DPIValue(1)))
                    {
                        g1.SmoothingMode = SmoothingMode.HighSpeed;
                        Point[] point = new Point[] { new Point(rect.X, rect.Y),
                            new Point(rect.X + rect.Width,rect.Y),
                            new Point(rect.X + rect.Width,rect.Y+PrimaryScreen.DPIValue(1)+PrimaryScreen.DPIValue(1)),
                            new Point(rect.X + rect.Width/2+PrimaryScreen.DPIValue(1),rect.Y+PrimaryScreen.DPIValue(1)+PrimaryScreen.DPIValue(1)),
                            new Point(rect.X + rect.Width/2+PrimaryScreen.DPIValue(1),rect.Y+rect.Height),
                            new Point(rect.X + rect.Width/2-PrimaryScreen.DPIValue(1),rect.Y+rect.Height),
                            new Point(rect.X + rect.Width/2-PrimaryScreen.DPIValue(1),rect.Y+PrimaryScreen.DPIValue(1)+PrimaryScreen.DPIValue(1)),
                            new Point(rect.X,rect.Y+PrimaryScreen.DPIValue(1)+PrimaryScreen.DPIValue(1)),
                            new Point(rect.X,rect.Y)
                        };
                        g1.DrawPolygon(p1, point);
                    }
                }
            }
            return bmp1;
        }
        #endregion
    }
}
