using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// 选择工具 (tools[3]): selects a drawing, moves the selection, drags a handle of a selected
    /// drawing, and moves or resizes the capture. The drawing tools hand a press to it when the
    /// cursor is not the cross; on release it gives the mouse back to StaticValue.current_ToolType.
    /// </summary>
    internal class ToolPointer : Tool
    {
        private enum SelectionMode
        {
            None,
            Move,   // the selection (or the capture) follows the mouse
            Size    // one handle of one object follows the mouse
        }

        private SelectionMode selectMode = SelectionMode.None;
        private DrawObject resizedObject;
        private int resizedObjectHandle;
        private List<DrawObject> movedObjects = new List<DrawObject>();
        private Point lastPoint;
        private bool changed;
        private CommandChangeState commandChangeState;

        public ToolPointer()
        {
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // A text still being typed is finished first.
            (drawArea.tools[(int)DrawToolType.Text] as ToolText)?.EndEdit();
            GraphicsList list = drawArea.GraphicsList;
            Point point = e.Location;
            selectMode = SelectionMode.None;
            resizedObject = null;
            movedObjects = new List<DrawObject>();
            changed = false;
            commandChangeState = null;

            // 1. a handle of a selected drawing
            foreach (DrawObject o in list.Selection)
            {
                if (o is DrawCatch)
                {
                    continue;
                }
                int handle = o.HitTest(point);
                if (handle > 0)
                {
                    selectMode = SelectionMode.Size;
                    resizedObject = o;
                    resizedObjectHandle = handle;
                    break;
                }
            }

            // 2. a drawing, the newest (topmost) first
            if (selectMode == SelectionMode.None)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    DrawObject o = list[i];
                    if (!(o is DrawCatch) && o.HitTest(point) == 0)
                    {
                        // Ctrl or Shift adds to the selection.
                        if (!o.Selected && !drawArea.IsAnyModifierPressed(KeyModifiers.Ctrl | KeyModifiers.Shift))
                        {
                            list.UnselectAll();
                        }
                        o.Selected = true;
                        selectMode = SelectionMode.Move;
                        movedObjects = list.Selection.Where(s => !(s is DrawCatch)).ToList();
                        break;
                    }
                }
            }

            if (selectMode != SelectionMode.None)
            {
                // The state of the selected drawings before the change, for undo.
                commandChangeState = new CommandChangeState(list);
            }
            else
            {
                list.UnselectAll();
                // 3. the capture: its handles, or inside while it may be moved
                DrawObject drawCatch = drawArea.GetCatch();
                if (drawCatch != null)
                {
                    int handle = drawCatch.HitTest(point);
                    if (handle > 0)
                    {
                        selectMode = SelectionMode.Size;
                        resizedObject = drawCatch;
                        resizedObjectHandle = handle;
                    }
                    else if (handle == 0)
                    {
                        selectMode = SelectionMode.Move;
                        movedObjects.Add(drawCatch);
                    }
                }
            }

            lastPoint = point;
            drawArea.Capture = true;
            drawArea.Refresh();
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            Point point = e.Location;
            if (e.Button == MouseButtons.None)
            {
                drawArea.Cursor = ToolObject.GetCursor(drawArea, point);
                return;
            }
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            int dx = point.X - lastPoint.X;
            int dy = point.Y - lastPoint.Y;
            lastPoint = point;

            if (selectMode == SelectionMode.Size && resizedObject != null)
            {
                using (new AutomaticCanvasRefresher(drawArea, resizedObject.GetBoundingBox))
                {
                    resizedObject.MoveHandleTo(point, resizedObjectHandle);
                }
                changed = true;
            }
            else if (selectMode == SelectionMode.Move && (dx != 0 || dy != 0))
            {
                using (new AutomaticCanvasRefresher(drawArea, movedObjects.GetGroupBoundingBox))
                {
                    foreach (DrawObject o in movedObjects)
                    {
                        o.Move(dx, dy);
                    }
                }
                changed = true;
            }
        }

        /// <summary>
        /// A double-click on a text edits it, whichever tool handed the press over.
        /// </summary>
        public override void MouseDoubleClick(DrawArea drawArea, MouseEventArgs e)
        {
            DrawText text = ToolText.FindText(drawArea, e.Location);
            if (text != null)
            {
                ((ToolText)drawArea.tools[(int)DrawToolType.Text]).EditText(drawArea, text);
            }
        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            if (resizedObject != null)
            {
                resizedObject.Normalize();
            }
            foreach (DrawObject o in movedObjects)
            {
                o.Normalize();
            }
            // Only a real change of drawings enters the history; the capture has none.
            if (changed && commandChangeState != null)
            {
                commandChangeState.NewState(drawArea.GraphicsList);
                drawArea.AddCommandToHistory(commandChangeState);
            }
            if (resizedObject is DrawCatch || movedObjects.Any(o => o is DrawCatch))
            {
                drawArea.SetMove();
            }
            selectMode = SelectionMode.None;
            resizedObject = null;
            movedObjects = new List<DrawObject>();
            commandChangeState = null;
            drawArea.Capture = false;
            // 回到原来的工具
            if (StaticValue.current_ToolType != DrawToolType.Pointer)
            {
                drawArea.ActiveTool = StaticValue.current_ToolType;
            }
            drawArea.Refresh();
        }
    }
}
