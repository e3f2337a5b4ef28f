/*
 * Paints a translucent blue box with a solid blue border for its rectangle while the column tool
 * is selected, and otherwise neither paints nor reacts to the mouse. Its clones carry only the
 * rectangle and the shared fields.
 */
using System.Drawing;

namespace CatchTools
{
    /// <summary>
    /// One text column of the vertical-text recognition (竖排). Like the table outline it draws and
    /// hit-tests only while the column tool (StaticValue.drawArea.DrawColumn) is selected.
    /// </summary>
    internal class DrawColumn : DrawRectangle
    {
        public DrawColumn()
            : this(0, 0, 1, 1)
        {
        }

        public DrawColumn(int x, int y, int width, int height)
            : base(x, y, width, height)
        {
        }

        public override DrawObject Clone()
        {
            DrawColumn obj = new DrawColumn();
            obj.rectangle = rectangle;
            FillDrawObjectFields(obj);
            return obj;
        }

        public override void Draw(Graphics g)
        {
            if (!StaticValue.drawArea.DrawColumn.Selected)
            {
                return;
            }
            // Normalized so that a column dragged up or to the left still has positive width and
            // height before IsLimt checks it.
            Rectangle r = GetNormalizedRectangle(Rectangle);
            if (r.IsLimt())
            {
                // Alpha 40 of 255 lets the text under the column show through the tint.
                using (Brush brush = new SolidBrush(Color.FromArgb(40, Color.DodgerBlue)))
                using (Pen pen = new Pen(Color.DodgerBlue))
                {
                    g.FillRectangle(brush, r);
                    g.DrawRectangle(pen, r);
                }
            }
        }

        public override int HitTest(Point point)
        {
            if (!StaticValue.drawArea.DrawColumn.Selected)
            {
                return -1;
            }
            return base.HitTest(point);
        }

        public override DrawToolType NoteType
        {
            get
            {
                return DrawToolType.Column;
            }
        }
    }
}
