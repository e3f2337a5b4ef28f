using System.Drawing;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 序号工具: each click places the next numbered mark, centred on the click. Dragging before
    /// the release moves the new mark along.
    /// </summary>
    internal class ToolStep : ToolObject
    {
        /// <summary>
        /// The number of the next mark. The spinner of the options bar (UpDownButtonEx.Change)
        /// writes it; placing a mark advances it and the spinner.
        /// </summary>
        public static int StepNumber = 1;

        private DrawStep drawStep;
        private Point lastPoint;

        public ToolStep()
        {
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            if (drawArea.Cursor != CursorEx.Cross)
            {
                PassToPointer(drawArea, e);
            }
            else
            {
                int size = PrimaryScreen.DPIValue(26);
                drawStep = new DrawStep(e.X - size / 2, e.Y - size / 2, size, size);
                drawStep.Text = StepNumber.ToString();
                lastPoint = e.Location;
                AddNewObject(drawArea, drawStep);
            }
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            OnCursor(drawArea, e);
            if (e.Button == MouseButtons.Left && drawStep != null)
            {
                using (new AutomaticCanvasRefresher(drawArea, drawStep.GetBoundingBox))
                {
                    drawStep.Move(e.X - lastPoint.X, e.Y - lastPoint.Y);
                }
                lastPoint = e.Location;
            }
        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            if (drawStep == null) return;
            DrawStep now = drawStep;
            drawStep = null;
            StaticValue.current_Rectangle = now.Rectangle;
            drawArea.AddCommandToHistory(new CommandAdd(now));
            // The spinner shows the next number; its Change() writes StepNumber back.
            StepNumber++;
            drawArea.upDownButtonEx.Text = StepNumber.ToString();
            drawArea.Refresh();
        }
    }
}
