using System.Drawing;

namespace CatchTools
{
    /// <summary>
    /// The capture rectangle. Its 8 handles can always be dragged, selected or not, and every
    /// change is copied (normalized) into StaticValue.Catch_Rectangle, which the overlay paints as
    /// the selection and crops the result from.
    /// </summary>
    public class DrawCatch : DrawRectangle
    {
        /// <summary>
        /// True while a press inside the capture moves it. A click on a toolbar tool clears it, so
        /// that a press inside then draws with that tool.
        /// </summary>
        public bool IsCatchMove { get; set; } = true;

        public DrawCatch()
            : this(0, 0, 1, 1)
        {
        }

        public DrawCatch(int x, int y, int width, int height)
            : base(x, y, width, height)
        {
        }

        public override DrawToolType NoteType
        {
            get { return DrawToolType.Catch; }
        }

        public override Rectangle Rectangle
        {
            get { return rectangle; }
            set
            {
                rectangle = value;
                SetCatchRectangle();
            }
        }

        public override DrawObject Clone()
        {
            DrawCatch obj = new DrawCatch();
            obj.rectangle = rectangle;
            obj.IsCatchMove = IsCatchMove;
            FillDrawObjectFields(obj);
            return obj;
        }

        /// <summary>
        /// Copies the normalized rectangle into StaticValue.Catch_Rectangle.
        /// </summary>
        public void SetCatchRectangle()
        {
            StaticValue.Catch_Rectangle = GetNormalizedRectangle(rectangle);
        }

        /// <summary>
        /// The dimming and the border come from the overlay; the capture adds its handles. While
        /// the result image is rendered (StaticValue.Isblack) nothing is drawn.
        /// </summary>
        public override void Draw(Graphics g)
        {
            // Also after undo/redo put a clone in the list, the shared rectangle follows it.
            SetCatchRectangle();
            if (StaticValue.Isblack)
            {
                return;
            }
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
            Color color = RunCatch.R_Status == "高级识别" ? Color.DodgerBlue : CustomColor.CheckColor;
            using (Brush brush = new SolidBrush(color))
            {
                for (int i = 1; i <= HandleCount; i++)
                {
                    g.FillRectangle(brush, GetHandleRectangle2(i));
                    g.DrawRectangle(Pens.White, GetHandleRectangle2(i));
                }
            }
        }

        public override Rectangle GetBoundingBox()
        {
            Rectangle rect = GetNormalizedRectangle(rectangle);
            rect.Inflate(15, 15);
            return rect;
        }

        /// <summary>
        /// 1 to 8 for a handle (whether selected or not), 0 inside while IsCatchMove, else -1.
        /// </summary>
        public override int HitCatch(Point point)
        {
            for (int i = 1; i <= HandleCount; i++)
            {
                if (GetHandleRectangle(i).Contains(point))
                    return i;
            }
            if (PointInObject(point))
            {
                return 0;
            }
            return -1;
        }

        public override int HitTest(Point point)
        {
            return HitCatch(point);
        }

        public override bool PointInObject(Point point)
        {
            return IsCatchMove && GetNormalizedRectangle(rectangle).Contains(point);
        }

        public override void MoveHandleTo(Point point, int handleNumber)
        {
            base.MoveHandleTo(point, handleNumber);
            SetCatchRectangle();
        }

        public override void MoveHandleTo(Point point, int handleNumber, bool shiftPressed)
        {
            base.MoveHandleTo(point, handleNumber, shiftPressed);
            SetCatchRectangle();
        }

        public override void Move(int deltaX, int deltaY)
        {
            base.Move(deltaX, deltaY);
            SetCatchRectangle();
        }

        public override void Normalize()
        {
            base.Normalize();
            SetCatchRectangle();
        }
    }
}
