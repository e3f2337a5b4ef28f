using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// Table outline. It draws and hit-tests only while StaticValue.drawArea.DrawTable.Selected is
    /// true.
    /// </summary>
    class DrawTable : DrawRectangle
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DrawTable"/> class.
        /// </summary>
        public DrawTable()
            : this(0, 0, 1, 1)
        {
        }
        /// <summary>
        /// 移动表格区域
        /// </summary>
        /// <param name="deltaX"></param>
        /// <param name="deltaY"></param>
        public override void Move(int deltaX, int deltaY)
        {
            // Moves the origin only; the size is unchanged.
            rectangle.X += deltaX;
            rectangle.Y += deltaY;
        }
        /// <summary>
        /// Initializes a new instance of the DrawTable class.
        /// </summary>
        /// <param name="x">X coordinate of the upper-left corner of the
        /// rectangle.</param>
        /// <param name="y">Y coordinate of the upper-left corner of the
        /// rectangle.</param>
        /// <param name="width">Rectangle width.</param>
        /// <param name="height">Rectangle height.</param>
        public DrawTable(int x, int y, int width, int height)
        {
            Rectangle = new Rectangle(x, y, width, height);
            Initialize();
        }

        public override DrawObject Clone()
        {
            var clone = new DrawTable();
            // Rectangle is a struct, so the clone gets an independent copy.
            clone.Rectangle = Rectangle;
            FillDrawObjectFields(clone);
            return clone;
        }
        /// <summary>
        /// 鼠标是否在可选范围内
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public override bool PointInObject(Point point)
        {
            if (!StaticValue.drawArea.DrawTable.Selected)
            {
                return false;
            }
            // The hit area is a band 5 px either side of the edge. For 0,0,100,50 the outer
            // rectangle is -5,-5,110,60 and the inner is 5,5,90,40. So (2,25) hits and (50,25)
            // misses. Below 10 px the inner size is negative, Contains never matches it, and the
            // whole outer area hits.
            var normalized = Rectangle.GetNormalizedRectangle();
            var inflatRect = new Rectangle(normalized.X - 5, normalized.Y - 5, normalized.Width + 10, normalized.Height + 10);
            var deflatRect = new Rectangle(normalized.X + 5, normalized.Y + 5, normalized.Width - 10, normalized.Height - 10);
            if (inflatRect.Contains(point) == true && deflatRect.Contains(point) != true)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 命中测试
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public override int HitTest(Point point)
        {
            if (!StaticValue.drawArea.DrawTable.Selected)
            {
                return -1;
            }

            // Handles are checked before the band, so a handle number wins over 0.
            if (Selected)
            {
                for (int i = 1; i <= HandleCount; i++)
                {
                    if (GetHandleRectangle(i).Contains(point))
                        return i;
                }
            }

            if (PointInObject(point))
            {
                return 0;
            }

            return -1;
        }

        public override void Draw(Graphics g)
        {
            if (!StaticValue.drawArea.DrawTable.Selected)
            {
                return;
            }
            var orginalRect = GetNormalizedRectangle(Rectangle);

            if (Rectangle.IsLimt())
            {
                using (var pen = new Pen(Color.FromArgb(132, 112, 255)))
                {
                    g.DrawRectangle(pen, orginalRect);
                }
            }
        }

        public override DrawToolType NoteType
        {
            get { return DrawToolType.Table; }
        }
    }
}
