/*
 * Lets the user drag a horizontal split line and, on release, cuts each vertical line it crosses
 * between the nearest horizontal lines above and below the crossing. A press with the cross cursor
 * starts the preview line, and moves with the left button held drag its handle 2. The release
 * takes the preview out of the graphics list, runs X_split on its coordinates, clears drawLineX
 * and calls ToolSplitLineY.Delete_line.
 */
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Point = System.Drawing.Point;

namespace CatchTools
{
    /// <summary>
    /// Draws a horizontal split line that cuts the vertical lines it crosses (ToolSplitLineY
    /// turned by 90 degrees).
    /// </summary>
    class ToolSplitLineX : ToolObject
    {
        /// <summary>
        /// The line being dragged. It is set on a press with the cross cursor and reset to null on
        /// release, so moves without such a press do nothing.
        /// </summary>
        private DrawSplitLineX drawLineX;
        public ToolSplitLineX()
        {

        }
        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            if (drawArea.Cursor == CursorEx.Cross)
            {
                // The end starts one pixel right of and below the press, so the line is never
                // zero-length before the first move.
                this.drawLineX = new DrawSplitLineX(e.X, e.Y, e.X + 1, e.Y + 1);
                this.AddNewObject(drawArea, this.drawLineX);
            }
            else
            {
                PassToPointer(drawArea, e);
            }
        }
        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            this.OnCursor(drawArea, e);
            if (e.Button == MouseButtons.Left && this.drawLineX != null)
            {
                this.drawLineX.IsSelected = true;
                using (new AutomaticCanvasRefresher(drawArea, new Func<Rectangle>(this.drawLineX.GetBoundingBox)))
                {
                    this.drawLineX.MoveHandleTo(e.Location, 2);
                }
            }
        }
        private void X_split(DrawArea drawArea)
        {
            // For each crossing, keep the column down to the nearest horizontal line above it and
            // add a new column from just before the nearest horizontal line below it. Example:
            // column 0..300 at x=50, split at y=150, horizontals at 100 and 200 gives columns
            // 0..100 and 199..300.
            List<DrawLineX> xLineList = drawArea.Getall_XLine();
            List<DrawLineY> yLineList = drawArea.Getall_YLine();
            var x = new LineSegment(drawLineX.startPoint.X, drawLineX.startPoint.Y, drawLineX.endPoint.X, drawLineX.endPoint.Y);
            for (int i = 0; i < yLineList.Count; i++)
            {
                var y = new LineSegment(yLineList[i].startPoint.X, yLineList[i].startPoint.Y, yLineList[i].endPoint.X, yLineList[i].endPoint.Y);
                var intersection = y.Intersection(x);
                if (intersection == null)
                {
                    continue;
                }
                var point = new Point(Convert.ToInt32(intersection.X), Convert.ToInt32(intersection.Y));
                List<int> above = new List<int>();
                List<int> below = new List<int>();
                foreach (DrawLineX lineX in xLineList)
                {
                    // A horizontal line counts when its x range, widened by 5 pixels at each end,
                    // holds the crossing: one from x=100 to 300 counts for x from 96 to 304. A
                    // line at exactly the crossing's y goes to neither list.
                    if (lineX.startPoint.X - 5 < point.X && lineX.endPoint.X + 5 > point.X)
                    {
                        if (lineX.startPoint.Y < point.Y)
                        {
                            above.Add(lineX.startPoint.Y);
                        }
                        else if (lineX.startPoint.Y > point.Y)
                        {
                            below.Add(lineX.startPoint.Y);
                        }
                    }
                }
                // Columns without a horizontal line on both sides are left whole.
                if (above.Count != 0 && below.Count != 0)
                {
                    above.Sort();
                    below.Sort();
                    // After sorting, below[0] is the nearest line under the crossing and the last
                    // entry of above is the nearest line over it. The new column starts one pixel
                    // above that lower line and keeps the old column's end.
                    var pr = new Point(point.X, below[0] - 1);
                    var pe = new Point(point.X, yLineList[i].endPoint.Y);
                    drawArea.Add_Yline(pr, pe, false);
                    yLineList[i].endPoint.Y = above[above.Count - 1];
                }
            }
        }
        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            if (this.drawLineX == null)
            {
                return;
            }
            // The preview is taken out of the drawing so it is not kept as a drawn object; X_split
            // still reads its coordinates through drawLineX.
            drawArea.GraphicsList.RemoveAt(drawArea.GraphicsList.graphicsList.IndexOf(this.drawLineX));
            this.X_split(drawArea);
            this.drawLineX = null;
            ((ToolSplitLineY)drawArea.tools[(int)DrawToolType.SplitLineY]).Delete_line(drawArea);
        }
    }
}
