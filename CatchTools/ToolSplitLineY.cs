/*
 * Mouse tool that draws a vertical split line on a DrawArea and, on release, cuts the horizontal
 * lines it crosses. OnMouseDown creates the line only under the cross cursor and otherwise hands a
 * left press to another tool. OnMouseMove drags the line, and OnMouseUp runs Y_split and then
 * Delete_line. The line in progress lives in the drawLineY field, which is null between gestures
 * and gates both OnMouseMove and OnMouseUp.
 */
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CatchTools
{
    class ToolSplitLineY : ToolObject
    {
        private DrawSplitLineY drawLineY;
        public ToolSplitLineY()
        {

        }
        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            // A cross cursor starts a new split line with a 1-pixel extent at the press point and
            // passes it to AddNewObject, while the field keeps it for dragging.
            if (drawArea.Cursor == CursorEx.Cross)
            {
                this.drawLineY = new DrawSplitLineY(e.X, e.Y, e.X + 1, e.Y + 1);
                this.AddNewObject(drawArea, this.drawLineY);
            }
            else
            {
                // With any other cursor, a left press saves the current tool in
                // StaticValue.current_ToolType, switches to Pointer and forwards the same event to
                // tools[3]; other buttons are ignored.
                if (e.Button == MouseButtons.Left)
                {
                    StaticValue.current_ToolType = drawArea.ActiveTool;
                    drawArea.ActiveTool = DrawToolType.Pointer;
                    drawArea.tools[3].OnMouseDown(drawArea, e);
                }
            }
        }
        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            this.OnCursor(drawArea, e);
            if (e.Button == MouseButtons.Left)
            {
                // A left drag with no line in progress switches the area to the Text tool and
                // stops.
                if (this.drawLineY == null)
                {
                    drawArea.ActiveTool = DrawToolType.Text;
                    return;
                }
                // Marks the line selected and moves its handle 2 to the cursor inside an
                // AutomaticCanvasRefresher scope built from the line's bounding-box getter.
                this.drawLineY.IsSelected = true;
                using (new AutomaticCanvasRefresher(drawArea, new Func<Rectangle>(this.drawLineY.GetBoundingBox)))
                {
                    this.drawLineY.MoveHandleTo(e.Location, 2);
                }
            }
        }
        /// <summary>
        /// Copies the list element by element into a new array of the same length.
        /// </summary>
        public int[] IntArryConvert(List<int> ints)
        {
            int[] intArry = new int[ints.Count];
            for (int i = 0; i < ints.Count; i++)
            {
                intArry[i] = ints[i];
            }
            return intArry;
        }
        /// <summary>
        /// For each horizontal line the split line crosses, removes the stretch between the nearest
        /// vertical lines on either side of the crossing. Example: a line from x 0 to 200,
        /// verticals at x 40, 90 and 150, split at x 120. The left set {40, 90} gives 90 and the
        /// right set {150} gives 150, so the old line now ends at 90 and a new one runs from 149 to
        /// 200.
        /// </summary>
        private void Y_split(DrawArea drawArea)
        {
            // Any exception ends the pass silently, keeping whatever splits were already made.
            try
            {

                var point = new System.Drawing.Point(0, 0);
                List<DrawLineX> xLineList = drawArea.Getall_XLine();

                List<DrawLineY> yLineList = drawArea.Getall_YLine();


                for (int i = 0; i < xLineList.Count; i++)
                {
                    var x = new LineSegment(xLineList[i].startPoint.X, xLineList[i].startPoint.Y, xLineList[i].endPoint.X, xLineList[i].endPoint.Y);
                    var y = new LineSegment(drawLineY.startPoint.X, drawLineY.startPoint.Y, drawLineY.endPoint.X, drawLineY.endPoint.Y);

                    var Intersection = x.Intersection(y);
                    // The crossing is rounded to whole pixels; with no crossing, the line is left
                    // alone.
                    if (Intersection != null)
                    {
                        point = new System.Drawing.Point(Convert.ToInt32(Intersection.X), Convert.ToInt32(Intersection.Y));

                        List<int> XX = new List<int>();
                        // A vertical line counts only if its Y span, widened by 5 pixels at each
                        // end, contains the crossing's Y. Those starting left of the crossing go
                        // into XX and those starting right of it into lentXX; one exactly at the
                        // crossing's X goes into neither.
                        for (int ii = 0; ii < yLineList.Count; ii++)
                        {
                            //左边
                            if (yLineList[ii].startPoint.X < point.X && yLineList[ii].startPoint.Y - 5 < point.Y && yLineList[ii].endPoint.Y + 5 > point.Y)
                            {
                                XX.Add(yLineList[ii].startPoint.X);
                            }
                        }
                        var XXArray = IntArryConvert(XX);
                        // Sorting ascending makes the last left value and the first right value
                        // the nearest verticals.
                        Array.Sort(XXArray);

                        List<int> lentXX = new List<int>();

                        for (int ii = 0; ii < yLineList.Count; ii++)
                        {

                            if (yLineList[ii].startPoint.X > point.X && yLineList[ii].startPoint.Y - 5 < point.Y && yLineList[ii].endPoint.Y + 5 > point.Y)
                            {
                                lentXX.Add(yLineList[ii].startPoint.X);
                            }
                        }
                        var lentXXArray = IntArryConvert(lentXX);
                        Array.Sort(lentXXArray);
                        // Both sides need a vertical; otherwise the line stays whole.
                        if (lentXXArray.Length != 0 && XXArray.Length != 0)
                        {
                            var lentX = XXArray[XXArray.Length - 1];
                            var rightX = lentXXArray[0];
                            var pr = new System.Drawing.Point(rightX - 1, point.Y);
                            var pe = new System.Drawing.Point(xLineList[i].endPoint.X, point.Y);
                            // The new piece starts one pixel left of the right vertical and keeps
                            // the old end, and the old line is then cut back to the left vertical.
                            drawArea.Add_Xline(pr, pe, false);
                            xLineList[i].endPoint.X = lentX;
                        }
                    }

                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Walks GraphicsList backwards so RemoveAt never shifts entries not yet visited. It
        /// removes horizontal lines under 6 pixels wide and vertical lines under 6 pixels tall, and
        /// a reversed line measures negative and goes too; e.g. a horizontal line from 100 to 104
        /// measures 4 and is removed.
        /// </summary>
        public void Delete_line(DrawArea drawArea)
        {
            int COUNT = drawArea.GraphicsList.Count;
            for (int i = COUNT - 1; i >= 0; i--)
            {
                if (drawArea.GraphicsList[i].NoteType == DrawToolType.LineX)
                {
                    if ((((DrawLineX)drawArea.GraphicsList[i]).endPoint.X - ((DrawLineX)drawArea.GraphicsList[i]).startPoint.X) < 6)
                    {
                        drawArea.GraphicsList.RemoveAt(i);
                    }
                }
                else if (drawArea.GraphicsList[i].NoteType == DrawToolType.LineY)
                {
                    if ((((DrawLineY)drawArea.GraphicsList[i]).endPoint.Y - ((DrawLineY)drawArea.GraphicsList[i]).startPoint.Y) < 6)
                    {
                        drawArea.GraphicsList.RemoveAt(i);
                    }
                }
            }
            // Repaints once after all removals.
            drawArea.Invalidate();
        }
        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            // Nothing to do if this gesture started no split line.
            if (this.drawLineY == null)
            {
                return;
            }
            // Removes the entry at index 0 of GraphicsList; Y_split reads the split line from the
            // field, not from the list.
            drawArea.GraphicsList.RemoveAt(0);
            // Splitting runs before Delete_line so that pieces it makes shorter than 6 pixels get
            // pruned, and clearing the field then ends the gesture.
            this.Y_split(drawArea);
            Delete_line(drawArea);
            this.drawLineY = null;
        }

    }
}
