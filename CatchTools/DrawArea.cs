/*
 * This partial DrawArea form handles keys and mouse release on the capture overlay, duplicates and
 * nudges drawn objects, and lays out the floating toolbars around the capture rectangle. An arrow
 * key press moves the selection and, on the first press of a run, stores a CommandChangeState
 * snapshot in keyMoveState. The matching key release completes that snapshot and pushes it to
 * history, so a held and auto-repeating arrow key becomes one undo step. New objects go through
 * GraphicsList.Add and then a CommandAdd history entry. ShowTool, ShowMultiTool and HideTool place
 * or hide the buttons and panels, keeping them inside baseVirtualScreen, and the drawing helpers
 * paint the dimmed surround, the capture bitmap and the coordinate label.
 */
using CatchTools;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using static CatchTools.NativeMethod;
namespace CatchTools
{
    public partial class DrawArea : Form
    {
        /// <summary>
        /// Float coordinates are truncated to int. The line is added unselected, unlike the copies
        /// made by AddNewObject, and it is still recorded as a CommandAdd so it can be undone.
        /// </summary>
        protected void AddNewLineY(PointF start, PointF end)
        {
            DrawLineY drawLineY = new DrawLineY((int)start.X, (int)start.Y, (int)end.X, (int)end.Y);
            GraphicsList.UnselectAll();
            GraphicsList.Add(drawLineY);
            drawLineY.Selected = false;
            drawLineY.Normalize();
            AddCommandToHistory(new CommandAdd(drawLineY));
        }

        /// <summary>
        /// Duplicates the selected object (Ctrl+D) 20 px to the right and 20 px down. It does
        /// nothing when nothing is selected or when the selection is a Pointer, Gaus, Mosaic or
        /// Highlight object.
        /// </summary>
        protected void AddNewObject()
        {
            DrawObject selected = GetSelected(this);
            if (selected == null)
            {
                return;
            }
            if (selected.NoteType == DrawToolType.Pointer || selected.NoteType == DrawToolType.Gaus || selected.NoteType == DrawToolType.Mosaic || selected.NoteType == DrawToolType.Highlight)
            {
                return;
            }
            // The offset applies to both the box and the endpoints. For example, a rectangle at
            // (100, 50) is copied to (120, 70), and a line from (0, 0) to (30, 30) is copied to
            // run from (20, 20) to (50, 50).
            int num = 20;
            Rectangle rectangle = selected.Rectangle;
            rectangle.Offset(num, num);
            Point startPoint = selected.StartPoint;
            startPoint.Offset(num, num);
            Point endPoint = selected.EndPoint;
            endPoint.Offset(num, num);
            DrawObject drawObject;
            switch (selected.NoteType)
            {
                case DrawToolType.Rectangle:
                    drawObject = new DrawRectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                    break;
                // Columns are shifted only sideways, so the copy stays on the same rows as the
                // original.
                case DrawToolType.Column:
                    Rectangle rectangle2 = selected.Rectangle;
                    rectangle2.Offset(num, 0);
                    drawObject = new DrawColumn(rectangle2.X, rectangle2.Y, rectangle2.Width, rectangle2.Height);
                    break;
                case DrawToolType.Ellipse:
                    drawObject = new DrawEllipse(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                    break;
                case DrawToolType.Text:
                    // Text copies keep the original's text and font. Step copies keep only the
                    // text.
                    drawObject = new DrawText(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                    drawObject.Text = selected.Text;
                    drawObject.Font = selected.Font;
                    break;
                case DrawToolType.Line:
                    drawObject = new DrawLine(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);
                    break;
                case DrawToolType.Arrow:
                    drawObject = new DrawArrow(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);
                    break;
                case DrawToolType.Polygon:
                    drawObject = new DrawPolygon(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);
                    break;
                case DrawToolType.Step:
                    {
                        drawObject = new DrawStep(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                        drawObject.Text = selected.Text;
                        break;
                    }
                case DrawToolType.MultiCatch:
                    {
                        // Multi-capture copies stop once the list holds 99 objects.
                        if (GraphicsList.Count >= 99)
                        {
                            return;
                        }
                        drawObject = new DrawMultiCatch(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                        // The new label is one more than the NumberArry entry at the list's last
                        // index. With 3 objects and NumberArry[2] equal to 3, the copy is labelled
                        // "4".
                        int num2 = NumberArry[GraphicsList.Count - 1] + 1;
                        drawObject.Text = num2.ToString();
                        break;
                    }
                default:
                    // Any other type is duplicated as a plain rectangle with the offset box.
                    drawObject = new DrawRectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                    break;
            }
            // Clearing the selection first leaves the copy as the only selected object, so a
            // following arrow key or Ctrl+D acts on the copy.
            GraphicsList.UnselectAll();
            GraphicsList.Add(drawObject);
            Capture = true;
            drawObject.Selected = true;
            drawObject.Normalize();
            AddCommandToHistory(new CommandAdd(drawObject));
            Refresh();
        }

        /// <summary>
        /// Move select obj
        /// </summary>
        /// <param name="delta"></param>
        public void MoveSelection(Point delta)
        {
            // Does nothing when no object is selected. The selection is copied into a list so the
            // loop runs over a fixed set of objects.
            if (!GraphicsList.SelectedObjects.Any())
            {
                return;
            }
            var selectedObjects = GraphicsList.SelectedObjects.ToList();

            // The refresher is given the bounding-box function of that list and is disposed only
            // after every object has moved.
            using (new AutomaticCanvasRefresher(this, new Func<Rectangle>(selectedObjects.GetGroupBoundingBox)))
            {
                foreach (DrawObject drawObject in selectedObjects)
                {
                    drawObject.Move(delta.X, delta.Y);
                }
            }
        }

        /// <summary>
        /// Holds the before-move snapshot from the first arrow press until the key is released. It
        /// is null when no keyboard move is pending.
        /// </summary>
        private CommandChangeState keyMoveState;

        /// <summary>
        /// Only the first call of a run creates the snapshot, so repeated key-down events add their
        /// movement into the same pending state.
        /// </summary>
        private void MoveSelection(int x, int y)
        {
            if (keyMoveState == null)
            {
                keyMoveState = new CommandChangeState(GraphicsList);
            }
            MoveSelection(new Point(x, y));
        }

        /// <summary>
        /// Uses the pending snapshot, or a fresh one when no keyboard move happened. The field is
        /// cleared before recording so the next press opens a new snapshot. NewState then captures
        /// the after-move state for redo.
        /// </summary>
        private void MAddChangeState()
        {
            CommandChangeState commandChangeState = keyMoveState ?? new CommandChangeState(GraphicsList);
            keyMoveState = null;
            commandChangeState.NewState(GraphicsList);
            AddCommandToHistory(commandChangeState);
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // For a plain arrow, KeyData equals the bare key. With Shift held, KeyData also
            // carries Keys.Shift, so Shift+arrow reaches the default branch.
            switch (e.KeyData)
            {
                case Keys.Up:
                    MAddChangeState();
                    break;
                case Keys.Down:
                    MAddChangeState();
                    break;
                case Keys.Left:
                    MAddChangeState();
                    break;
                case Keys.Right:
                    MAddChangeState();
                    break;
                default:
                    // CompareTo equal to 0 means Shift is the only modifier held. Releasing any of
                    // these combinations completes the pending move started by the 50 px nudge in
                    // OnKeyDown.
                    if (e.Modifiers.CompareTo(Keys.Shift) == 0 && e.KeyCode == Keys.Up)
                    {
                        MAddChangeState();
                    }
                    else if (e.Modifiers.CompareTo(Keys.Shift) == 0 && e.KeyCode == Keys.Down)
                    {
                        MAddChangeState();
                    }
                    else if (e.Modifiers.CompareTo(Keys.Shift) == 0 && e.KeyCode == Keys.Left)
                    {
                        MAddChangeState();
                    }
                    else if (e.Modifiers.CompareTo(Keys.Shift) == 0 && e.KeyCode == Keys.Right)
                    {
                        MAddChangeState();
                    }
                    break;
            }
        }
        /// <summary>
        /// Sets the cursor position in screen coordinates through the imported native call.
        /// </summary>
        public void MoveMouseToPoint(int x, int y)
        {
            SetCursorPos(x, y);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Tab:
                    // Tab works only in OCR status. It switches Status to the other OCR value and
                    // ends the dialog with OK.
                    if (Status == "OCR")
                    {
                        Status = "OCR增强";
                        this.DialogResult = DialogResult.OK;
                    }
                    break;
                case Keys.Up:
                    //Up 鼠标上移指定位数
                    if (!IsShowCross)
                    {
                        // Unless the cross is shown, the cursor follows the arrow by one pixel.
                        // The selection is nudged by one pixel either way.
                        MoveMouseToPoint(CurrentPosition.X, CurrentPosition.Y - 1);
                    }
                    MoveSelection(0, -1);
                    break;
                case Keys.Down:
                    //Down 鼠标下移指定位数
                    if (!IsShowCross)
                    {
                        MoveMouseToPoint(CurrentPosition.X, CurrentPosition.Y + 1);
                    }
                    MoveSelection(0, 1);
                    break;
                case Keys.Left:
                    //Left 鼠标左移指定位数
                    if (!IsShowCross)
                    {
                        MoveMouseToPoint(CurrentPosition.X - 1, CurrentPosition.Y);
                    }
                    MoveSelection(-1, 0);
                    break;
                case Keys.Right:
                    //Right 鼠标右移指定位数
                    if (!IsShowCross)
                    {
                        MoveMouseToPoint(CurrentPosition.X + 1, CurrentPosition.Y);
                    }
                    MoveSelection(1, 0);
                    break;
                case Keys.Escape:
                    // Escape closes the form only when IsWindows is false.
                    if (!IsWindows)
                    {
                        Close();                       
                    }
                    break;
                case Keys.Delete:
                    // The delete command is built before DeleteSelection runs, while the selection
                    // is still in GraphicsList. It is added to history only when something was
                    // actually deleted.
                    var cdel = new CommandDelete(GraphicsList, this);
                    if (GraphicsList.DeleteSelection())
                    {
                        AddCommandToHistory(cdel);
                        // In multi-capture mode the remaining labels are renumbered from the end
                        // of the list. With 3 objects, index 2 becomes "1", index 1 becomes "2"
                        // and index 0 becomes "3".
                        if (ActiveTool == DrawToolType.MultiCatch)
                        {
                            HideMultiTool();
                            int getCount = GraphicsList.Count;
                            for (int i = getCount - 1; i >= 0; i--)
                            {
                                GraphicsList[i].Text = ((getCount - i)).ToString();
                            }
                        }
                        Refresh();
                        // A change-state entry is also pushed, using any pending arrow snapshot.
                        MAddChangeState();
                    }
                    break;
                case Keys.Return:
                    // Enter ends a multi-capture session with OK, and otherwise copies the
                    // capture.
                    if (IsMulti)
                    {
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        Copy();
                    }
                    break;
                default:
                    // Shift+arrow nudges the selection by 50 px and leaves the cursor where it is.
                    if (e.Modifiers.CompareTo(Keys.Shift) == 0 && e.KeyCode == Keys.Up)
                    {
                        MoveSelection(0, -50);
                    }
                    else if (e.Modifiers.CompareTo(Keys.Shift) == 0 && e.KeyCode == Keys.Down)
                    {
                        MoveSelection(0, 50);
                    }
                    else if (e.Modifiers.CompareTo(Keys.Shift) == 0 && e.KeyCode == Keys.Left)
                    {
                        MoveSelection(-50, 0);
                    }
                    else if (e.Modifiers.CompareTo(Keys.Shift) == 0 && e.KeyCode == Keys.Right)
                    {
                        MoveSelection(50, 0);
                    }
                    break;
            }
            // These checks run after the switch and independently of it, so a Ctrl combination is
            // handled whatever branch ran above.
            if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.D)
            {
                AddNewObject();
            }
            if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.C)
            {
                Copy();
            }
            if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.T)
            {
                Paste();
            }
            // Space pastes whatever modifiers are held, the same as Ctrl+T.
            if (e.KeyCode == Keys.Space)
            {
                Paste();
            }
            if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.Z)
            {
                Undo();
            }
            if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.Y)
            {
                Redo();
            }
            // Saving is disabled when IsWindows is true, matching the Escape rule.
            if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.S && !IsWindows)
            {
                Save();
            }
            if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.A)
            {
                GraphicsList.SelectAll();
                Refresh();
            }
            if (isShowZoom)
            {
                // In zoom mode, any key pressed while Shift is down toggles the colour readout
                // between its two formats.
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    IsRGB = !IsRGB;
                    Refresh();
                }
                // In zoom mode, a bare C copies the current colour to the clipboard and closes the
                // overlay.
                if (e.KeyData == Keys.C && currentcolor != null)
                {
                    Clipboard.SetDataObject(currentcolor);
                    Close();
                }
            }
        }
        private string GetInfoText_color()
        {
            Color _color = this.CurrentColor;
            string str_r = "", str_g = "", str_b = "";
            // Each channel is padded with leading spaces to a width of 3. The colour (5, 40, 255)
            // becomes "  5, 40,255".
            if (_color.R.ToString().Length == 1) str_r = "  " + _color.R;
            if (_color.R.ToString().Length == 2) str_r = " " + _color.R;
            if (_color.R.ToString().Length == 3) str_r = _color.R.ToString();
            if (_color.G.ToString().Length == 1) str_g = "  " + _color.G;
            if (_color.G.ToString().Length == 2) str_g = " " + _color.G;
            if (_color.G.ToString().Length == 3) str_g = _color.G.ToString();
            if (_color.B.ToString().Length == 1) str_b = "  " + _color.B;
            if (_color.B.ToString().Length == 2) str_b = " " + _color.B;
            if (_color.B.ToString().Length == 3) str_b = _color.B.ToString();
            return str_r + "," + str_g + "," + str_b;
        }
        public void DrawAreaSelect(Graphics gs)
        {
            // The path holds AutoRect and the whole virtual screen. FillPath uses the default
            // alternate fill mode, so the overlap is left unfilled and only the area outside
            // AutoRect is dimmed.
            using (Brush brush = CreateBackBrush())
            {
                using (Pen pen = new Pen(CustomColor.CheckColor, 2))
                {
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        /* 识别 */
                        if (ActiveTool == DrawToolType.QuickCatch || RunCatch.R_Status == "高级识别")
                        {
                            // The 2 px border turns DodgerBlue in QuickCatch mode or in the
                            // advanced-recognition status, and otherwise uses CheckColor.
                            pen.Color = Color.DodgerBlue;
                        }
                        path.AddRectangle(AutoRect);
                        path.AddRectangle(baseVirtualScreen());
                        gs.FillPath(brush, path);
                        gs.DrawRectangle(pen, AutoRect);
                    }
                }
            }
        }
        /// <summary>
        /// 显示工具条
        /// </summary>
        /// <param name="drawObject"></param>
        public void ShowTool(DrawObject drawObject)
        {
            // Only null is checked on the argument. All positions come from
            // StaticValue.Catch_Rectangle, with dd as a DPI-scaled 5 px gap.
            if (drawObject == null)
            {
                return;
            }
            var dd = PrimaryScreen.DPIValue(5);

            // OcrBtn starts just right of the capture, with its bottom aligned to the capture's
            // bottom.
            OcrBtn.Location = new Point(StaticValue.Catch_Rectangle.X + StaticValue.Catch_Rectangle.Width + dd, StaticValue.Catch_Rectangle.Location.Y + StaticValue.Catch_Rectangle.Height - OcrBtn.Height);
            // The tool panel's right edge lines up with the capture's right edge, and the panel
            // sits dd below the capture.
            int Yy = StaticValue.Catch_Rectangle.X + StaticValue.Catch_Rectangle.Width - toolspanel.Width;
            int yy = StaticValue.Catch_Rectangle.Y + StaticValue.Catch_Rectangle.Height + dd;
            // The panel flips above the capture when it would pass the bottom of the screen. For a
            // capture at Y = 900 with height 150, a 40 px panel and dd = 5, yy is 1055 and 1095 >
            // 1080, so yy becomes 855. OcrBtn then sits just below the panel.
            if (yy + toolspanel.Height > baseVirtualScreen().Height)
            {
                yy = StaticValue.Catch_Rectangle.Y - toolspanel.Height - dd;
                OcrBtn.Top = yy + toolspanel.Height + dd;
            }
            if (Yy < baseVirtualScreen().X)
            {
                Yy = baseVirtualScreen().X;
            }
            VelnoVel.SaveStatus.Root root = VelnoVel.SaveDataInit.JsonRoot();
            toolspanel.Location = new Point(Yy, yy);
            toolspanel.Visible = true;
            // When even the flipped panel would reach above the screen top, it is moved inside the
            // capture, dd below its top edge.
            if (toolspanel.Top - dd < baseVirtualScreen().Y)
            {
                toolspanel.Top = StaticValue.Catch_Rectangle.Y + dd;
            }
            // If the panel's top-left corner lands inside the capture, the panel is shifted left
            // by dd.
            if (StaticValue.Catch_Rectangle.Contains(toolspanel.Location))
            {
                toolspanel.Left = toolspanel.Left - dd;
            }
            if (RunCatch.R_Status == "高级识别")
            {
                OcrBtn.Visible = true;
            }
            else
            {
                // Outside advanced recognition, OcrBtn visibility follows the saved CatchShowOCR
                // setting.
                OcrBtn.Visible = root.Set.CatchShowOCR;

            }
            // The panel sits above the capture's bottom edge when it was flipped or moved inside.
            // ToolsBtn then goes above the panel, and otherwise below it, flipping up if it would
            // pass the screen bottom.
            if (toolspanel.Location.Y < StaticValue.Catch_Rectangle.Y + StaticValue.Catch_Rectangle.Height)
            {
                ToolsBtn.Location = new Point(toolspanel.Left, toolspanel.Top - toolspanel.Height - dd);
            }
            else
            {
                ToolsBtn.Location = new Point(toolspanel.Left, toolspanel.Top + toolspanel.Height + dd);
                if (ToolsBtn.Top + ToolsBtn.Height + dd > baseVirtualScreen().Height)
                {
                    ToolsBtn.Location = new Point(toolspanel.Left, toolspanel.Top - toolspanel.Height - dd);

                }
            }
            // OcrBtn moves to the left of the capture when it would overflow on the right, and to
            // the capture's inner top-left when that also overflows on the left. It is then
            // clamped to the screen top.
            if (OcrBtn.Location.X > baseVirtualScreen().Width - OcrBtn.Width)
            {
                OcrBtn.Left = StaticValue.Catch_Rectangle.Location.X - OcrBtn.Width - dd;
            }
            if (OcrBtn.Left - dd < baseVirtualScreen().X)
            {
                OcrBtn.Left = StaticValue.Catch_Rectangle.Left + dd;
                OcrBtn.Top = StaticValue.Catch_Rectangle.Top + dd;
            }
            if (OcrBtn.Location.Y < baseVirtualScreen().Y)
            {
                OcrBtn.Top = baseVirtualScreen().Y;
            }
            // All three OCR panels share ToolsBtn's position. Each one is shown only while the
            // matching tool on StaticValue.drawArea is selected.
            OCRExPanel.Location = ToolsBtn.Location;
            OCRMagicPanel.Location = ToolsBtn.Location;
            OCRTablePanel.Location = ToolsBtn.Location;
            OCRExPanel.Visible = StaticValue.drawArea.DrawColumn.Selected;
            OCRMagicPanel.Visible = StaticValue.drawArea.DrawMagic.Selected;
            OCRTablePanel.Visible = StaticValue.drawArea.DrawTable.Selected;
        }
        /// <summary>
        /// 显示Multi数字工具条
        /// </summary>
        /// <param name="drawObject"></param>
        public void ShowMultiTool(DrawObject drawObject)
        {
            var dd = PrimaryScreen.DPIValue(5);

            // multiBtn is right-aligned under the object's RectangleT. When it would pass the
            // screen bottom, it is placed over the object's bottom edge instead.
            int Yy = drawObject.RectangleT.X + drawObject.RectangleT.Width - multiBtn.Width;
            int yy = drawObject.RectangleT.Location.Y + drawObject.RectangleT.Height + dd;
            if (drawObject.RectangleT.Location.Y + drawObject.RectangleT.Height + dd + multiBtn.Height > baseVirtualScreen().Height)
            {
                yy = drawObject.RectangleT.Location.Y + drawObject.RectangleT.Height - multiBtn.Height;
            }
            if (Yy < baseVirtualScreen().X)
            {
                Yy = baseVirtualScreen().X;
            }
            multiBtn.Location = new Point(Yy, yy);
            multiBtn.Visible = true;
        } /// <summary>
          /// 隐藏Multi数字工具条
          /// </summary>
        public void HideMultiTool()
        {
            multiBtn.Visible = false;
        }

        /// <summary>
        /// 隐藏工具
        /// </summary>
        public void HideTool()
        {
            // Hides all six toolbar controls. ShowTool makes visible only the tool panel, OcrBtn
            // when enabled, and the OCR panel whose tool is selected.
            OCRTablePanel.Visible = false;
            OCRMagicPanel.Visible = false;
            OCRExPanel.Visible = false;
            toolspanel.Visible = false;
            ToolsBtn.Visible = false;
            OcrBtn.Visible = false;
        }

        /// <summary>
        /// Tự động tìm cửa sổ đã chọn.
        /// </summary>
        /// <param name="point">Vị trí chuột.</param>
        public WindowInfo FindSelectedWindow(Point point)
        {
            // Returns the first window in Windows whose rectangle contains the point, so the list
            // order decides between overlapping windows. It returns null when there is no list or
            // no match.
            if (Windows != null)
                return Windows.FirstOrDefault(x => x.Rectangle.Contains(point));
            else return null;
        }
        /// <summary>
        /// Tạo vẽ vùng chọn tự động.
        /// </summary>
        private void DrawArea_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the mouse after a colour pick restores the cross image and stores the
            // picked colour as the custom swatch. It then replays the event as a click on that
            // swatch and returns before any tool handling.
            if (TempshowZoom)
            {
                ShowCross.Image = ImageHelp.EditCross(false);
                TempshowZoom = false;
                // 取色器: the picked colour becomes the custom swatch and is chosen.
                CustomColor.Custom = CurrentColor;
                Tools_MouseDown(RectangleCus, e);
                Refresh();
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                // The active tool finishes its left-button action first. When no capture object
                // exists afterwards, the rest of the handler is skipped.
                tools[(int)activeTool].OnMouseUp(this, e);
                var tempCatch = GetCatch();
                if (tempCatch == null)
                {
                    return;
                }
            }
            //当点击底部工具按钮时.设置当前绘图工具为对应工具
            if (StaticValue.current_ToolType != DrawToolType.Pointer)
            {
                // A tool chosen from the bottom toolbar becomes the active tool. With Pointer in
                // edit mode, the toolbars are placed around the current capture instead.
                ActiveTool = StaticValue.current_ToolType;
            }
            else
            {
                if (IsEdit)
                {
                    var aCatch = GetCatch();
                    if (aCatch != null)
                    {
                        //当选择对象时.设置底部对应的工具栏
                        ShowTool(aCatch);
                    }
                }
            }
            //右击菜单显示
            if (e.Button == MouseButtons.Right)
            {
                // Right-click shows the context menu first. The steps below then decide whether to
                // close the overlay or reset it.
                OnContextMenu(e);
                //在容器内右击关闭程序
                if (e.Button == MouseButtons.Right)
                {
                    // In auto-window mode with a non-empty highlighted rectangle, right-click
                    // closes the overlay.
                    if (isAutoDraw && AutoRect.Width != 0)
                    {
                        Close();
                    }
                    //自动找窗口鼠标右键清除当前已选择工具.并清除.回到初始状态
                    if (Status == "截图")
                    {
                        // In capture status, a right-click outside the existing capture deletes
                        // everything, clears both rectangles and returns to auto-window Catch
                        // mode.
                        DrawObject chut = GetCatch();
                        //判断是否已选择截图
                        if (chut != null && !chut.Rectangle.Contains(e.Location))
                        {
                            HideTool();
                            GraphicsList.DeleteSelectionall();
                            Invalidate();
                            isAutoDraw = true;
                            isShowZoom = false;
                            IsShowCross = false;
                            ActiveTool = DrawToolType.Catch;
                            var emptyRect = new Rectangle();
                            StaticValue.current_Rectangle = emptyRect;
                            AutoRect = emptyRect;
                            StaticValue.current_ToolType = DrawToolType.Catch;
                        }
                    }
                }
            }
        }
        private void DrawBitmap_B_l(Graphics g)
        {
            // The captured bitmap is drawn scaled into Catch_Rectangle, but only once a capture
            // object exists.
            if (GetCatch() != null)
            {
                if (ShowBitmap != null)
                {
                    Rectangle catchRect = StaticValue.Catch_Rectangle;
                    g.DrawImage(ShowBitmap, catchRect);
                }
            }
        }
        private void DrawAreaText2(Graphics g)
        {
            // Shows the recognition status when one is set, and otherwise falls back to the
            // coordinates and size of AutoRect.
            Rectangle rect = AutoRect;
            string text = RunCatch.R_Status;
            if (text == string.Empty)
            {
                text = $"X: {rect.X} Y: {rect.Y} W: {rect.Width} H: {rect.Height}";
            }
            Font font = (new Font("微软雅黑", 9f));
            int margin = 6;
            Size textSize = g.MeasureString(text, font).ToSize();
            Point loc;
            // The label goes 6 px above AutoRect. When there is no room above the screen top, it
            // goes inside at AutoRect's top-left. For example, with rect.Y = 10, a text height of
            // 17 and a screen top of 0, 10 − 6 − 17 = −13, so the label is drawn at Y = 10.
            if ((rect.Y - margin - textSize.Height) < StaticValue.ScreenRectangle.Y) // 上半部
            {
                loc = new Point(rect.X, rect.Y);
            }
            else
            {
                loc = new Point(rect.X, rect.Y - margin - textSize.Height);
            }
            // A label that would reach the right screen edge is pulled left so it ends exactly at
            // that edge.
            if (!((loc.X + textSize.Width) < (StaticValue.ScreenRectangle.Width)))
            {
                loc.X = (StaticValue.ScreenRectangle.Width - textSize.Width);
            }
            Rectangle backgroundRect = new Rectangle(loc.X, loc.Y, textSize.Width, textSize.Height);
            var dpi = PrimaryScreen.DPIValue(2);
            // The translucent backing starts at rect.X rather than loc.X and is widened by two DPI
            // units on each axis. The text is drawn shifted right by that same amount.
            g.FillRectangle(new SolidBrush(Color.FromArgb(100, 20, 20, 20)), new Rectangle(rect.X, backgroundRect.Y - dpi, backgroundRect.Width + dpi * 2, backgroundRect.Height + dpi * 2));
            backgroundRect.Location = new Point(backgroundRect.Location.X + dpi * 2, backgroundRect.Location.Y);
            g.DrawTextWithShadow(text, backgroundRect.Location, font, Brushes.White, Brushes.Black);
        }

        private void DrawAreaText(Graphics g)
        {
            // Works like DrawAreaText2, but always shows the coordinates in Arial and clamps to
            // baseVirtualScreen. It draws no backing, and the inside case is indented by the
            // margin.
            Rectangle rect = AutoRect;
            string text = $"X: {rect.X} Y: {rect.Y} W: {rect.Width} H: {rect.Height}";
            Font font = (new Font("Arial", 9f));
            int margin = 6;
            Size textSize = g.MeasureString(text, font).ToSize();
            Point loc;
            if ((rect.Y - margin - textSize.Height) < baseVirtualScreen().Y) // 上半部
            {
                loc = new Point(rect.X + margin, rect.Y);
            }
            else
            {
                loc = new Point(rect.X, rect.Y - margin - textSize.Height);
            }
            if (!((loc.X + textSize.Width) < (baseVirtualScreen().Width)))
            {
                loc.X = (baseVirtualScreen().Width - textSize.Width);
            }
            Rectangle backgroundRect = new Rectangle(loc.X, loc.Y, textSize.Width, textSize.Height);
            g.DrawTextWithShadow(text, backgroundRect.Location, font, Brushes.White, Brushes.Black);
        }
        /// <summary>
        /// 自动更具button大小重设panel大小
        /// </summary>
        public void panelExSize()
        {
            // Each OCR panel's width becomes the sum of its visible children's widths, with a
            // fixed DPI-scaled height of 35. For example, three visible 40 px buttons plus a
            // hidden one give a width of 120.
            int ExWidth = 0;
            foreach (Control control in OCRExPanel.Controls)
            {
                if (control.Visible)
                {
                    ExWidth += control.Width;
                }
            }
            OCRExPanel.Size = new Size(ExWidth, PrimaryScreen.DPIValue(35));

            int ExMaigWidth = 0;
            foreach (Control control in OCRMagicPanel.Controls)
            {
                if (control.Visible)
                {
                    ExMaigWidth += control.Width;
                }
            }
            OCRMagicPanel.Size = new Size(ExMaigWidth, PrimaryScreen.DPIValue(35));

            int ExTableWidth = 0;
            foreach (Control control in OCRTablePanel.Controls)
            {
                if (control.Visible)
                {
                    ExTableWidth += control.Width;
                }
            }
            OCRTablePanel.Size = new Size(ExTableWidth, PrimaryScreen.DPIValue(35));
        }
    }
}
