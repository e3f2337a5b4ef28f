using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 移动线条: adds nothing; every press goes to the pointer, which moves a table ruling or
    /// drags one of its ends (the rulings are hit only in table mode).
    /// </summary>
    class ToolLineMove : ToolObject
    {
        public ToolLineMove()
        {
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            PassToPointer(drawArea, e);
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            OnCursor(drawArea, e);
            // Inside the capture there is nothing to draw: the plain arrow.
            if (e.Button == MouseButtons.None && drawArea.Cursor == CursorEx.Cross)
            {
                drawArea.Cursor = CursorEx.Arrow;
            }
        }
    }
}
