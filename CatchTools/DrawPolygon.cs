/*
 * Holds a freehand curve as an ordered list of points, painted as a cardinal spline through them.
 * Hit-testing goes through a cached region. CreateObjects builds a widened path, pen and region
 * only when no path exists. Invalidate disposes all three, so Move and MoveHandleTo call it after
 * changing points and the next PointInObject rebuilds them. Each point is also a handle, numbered
 * from 1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace CatchTools
{
    [Serializable]
    class DrawPolygon: DrawLinebase 
    {
        public List<Point> pointArray;

        public override DrawToolType NoteType
        {
            get { return DrawToolType.Polygon; }
        }

        public DrawPolygon()
        {
            pointArray = new List<Point>();
            Initialize();
        }

        public DrawPolygon(int x1, int y1, int x2, int y2)
        {
            pointArray = new List<Point>();
            pointArray.Add(new Point(x1,y1));
            pointArray.Add(new Point(x2, y2));
            Initialize();
        }

        /// <summary>
        /// Point is a struct, so copying the items gives the clone its own list, independent of
        /// this one.
        /// </summary>
        public override DrawObject Clone()
        {
            DrawPolygon obj = new DrawPolygon();
            foreach (Point d in pointArray)
            {
                obj.pointArray.Add(d);
            }
            FillDrawObjectFields(obj);
            return obj;
        }

        public override void Draw(Graphics g)
        {
            // use g.SmoothingMode property to avoid jagged drawing
            g.SmoothingMode = SmoothingMode.HighQuality;

            using (Pen pen = new Pen(Color, PenWidth))
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddCurve(pointArray.ToArray());
                    g.DrawPath(pen, path);
                }
            }
        }

        public override Rectangle GetBoundingBox()
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                // The int 7 binds to the tension overload, so the box is measured on a curve with
                // tension 7 rather than the default tension used in Draw.
                path.AddCurve(pointArray.ToArray(), 7);
                RectangleF boundingBox = path.GetBounds();
                if (IsSelected)
                {
                    // When selected, the box grows by DPIValue(5) on every side; Rectangle.Ceiling
                    // then rounds each value up to whole pixels.
                    int borderAdjust = PrimaryScreen.DPIValue(5);
                    boundingBox.Inflate(borderAdjust, borderAdjust);
                }
                return Rectangle.Ceiling(boundingBox);
            }
        }

        public Rectangle GetBoundingBoxLine()
        {
            // A DPIValue(1)-sized square at the last point only, not the whole curve; with an
            // empty list the index is -1 and the indexer throws.
            Rectangle rectangle = new Rectangle(pointArray[pointArray.Count - 1].X, pointArray[pointArray.Count - 1].Y, PrimaryScreen.DPIValue(1), PrimaryScreen.DPIValue(1));
            Rectangle boundingBox = rectangle;
            if (IsSelected)
            {
                int borderAdjust = PrimaryScreen.DPIValue(5);
                boundingBox.Inflate(borderAdjust, borderAdjust);
            }
            return Rectangle.Ceiling(boundingBox);
        }

        public void AddPoint(Point point)
        {
            pointArray.Add(point);            
        }


        public override bool PointInObject(Point point)
        {

            // CreateObjects returns at once while the path is cached, so repeated hit tests reuse
            // one region until Invalidate clears it.
            CreateObjects();
            return AreaRegion.IsVisible(point);
        }

        protected void Invalidate()
        {
            // free up resources because size has changed

            if (AreaPath != null)
            {
                AreaPath.Dispose();
                AreaPath = null;
            }

            if (AreaPen != null)
            {
                AreaPen.Dispose();
                AreaPen = null;
            }

            if (AreaRegion != null)
            {
                AreaRegion.Dispose();
                AreaRegion = null;
            }
        }

        protected virtual void CreateObjects()
        {
            if (AreaPath != null) return;

            AreaPath = new GraphicsPath();
            // Widening with this 10-px pen turns the curve into a band about 10 px across, which
            // becomes the clickable area.
            AreaPen = new Pen(Color.Black, 10);

            AreaPath.AddCurve(pointArray.ToArray());

            try
            {
                // If Widen throws, the error is swallowed and the region is built from the
                // unwidened curve.
                AreaPath.Widen(AreaPen);
            }
            catch (System.Exception)
            {
            }
            AreaRegion = new Region(AreaPath);
        }

        public override int HandleCount
        {
            get
            {
                return pointArray.Count;
            }
        }

        public override Point GetHandle(int handleNumber)
        {
            // Out-of-range numbers are clamped, so 0 maps to the first point and Count + 3 to the
            // last; an empty list still ends at index -1 and throws.
            if (handleNumber < 1) handleNumber = 1;
            if (handleNumber > pointArray.Count) handleNumber = pointArray.Count;
            return pointArray[handleNumber - 1];
        }

        public override void MoveHandleTo(Point point, int handleNumber)
        {
            if (handleNumber < 1) handleNumber = 1;
            if (handleNumber > pointArray.Count) handleNumber = pointArray.Count;
            pointArray[handleNumber - 1] = point;
            Invalidate();
        }

        public override void Move(int deltaX, int deltaY)
        {
            var ponitCounts = pointArray.Count;
            Point p;
            for (int i = 0; i < ponitCounts; i++)
            {
                // The list indexer returns a copy of the struct, so each point is rebuilt and
                // stored back rather than edited in place.
                p = new Point(pointArray[i].X + deltaX, pointArray[i].Y + deltaY);
                pointArray[i] = p;
            }
            Invalidate();
        }


    }
}
