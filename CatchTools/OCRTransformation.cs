using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// Perspective-straightening dialog ("OCR增强"). It lies exactly over the closed capture
    /// window and shows the same frozen screen. The four corners of the quadrilateral start on the
    /// corners of the capture rectangle and are dragged one at a time (DrawMagic keeps each in its
    /// quarter of the capture); the frame moves as a whole when its edge is dragged. Enter or a
    /// double-click confirms (DialogResult.OK), Esc or a right-click cancels. Transformation then
    /// maps the quadrilateral onto an upright rectangle through OCRMagic.
    /// </summary>
    public class OCRTransformation : Form
    {
        private readonly DrawMagic magic = new DrawMagic();
        private Rectangle catchRectangle;
        private int dragHandle = -1;
        private Point lastPoint;

        /// <summary>
        /// The frozen screen the capture window showed.
        /// </summary>
        public Bitmap BackgroundImageEx { get; set; }

        /// <summary>
        /// Corners clockwise from top-left: top-left, top-right, bottom-right, bottom-left.
        /// </summary>
        public Point[] vertex
        {
            get { return magic.vertex; }
        }

        public OCRTransformation()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.KeyPreview = true;
            this.Cursor = CursorEx.Cross;
            this.Text = "OCR增强";
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Starts the quadrilateral on the corners of the capture rectangle (in this window's
        /// coordinates).
        /// </summary>
        public void initForm(Rectangle rectangle)
        {
            catchRectangle = rectangle;
            magic.initForm(rectangle);
        }

        /// <summary>
        /// The straightened image. isimage tells the caller to keep it.
        /// </summary>
        public Bitmap Transformation(out bool isimage)
        {
            return OCRMagic.Transformation(out isimage, vertex, BackgroundImageEx);
        }

        public void RefreshCanvas(Rectangle rectangle)
        {
            Invalidate(rectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (BackgroundImageEx != null)
            {
                g.DrawImage(BackgroundImageEx, 0, 0, BackgroundImageEx.Width, BackgroundImageEx.Height);
            }
            // Everything outside the capture is dimmed as in the capture window.
            using (Region outside = new Region(ClientRectangle))
            using (SolidBrush dim = new SolidBrush(Color.FromArgb(100, 0, 0, 0)))
            {
                outside.Exclude(catchRectangle);
                g.FillRegion(dim, outside);
            }
            g.SmoothingMode = SmoothingMode.HighQuality;
            using (Pen myPen = new Pen(Color.ForestGreen))
            using (Brush b = new SolidBrush(Color.FromArgb(60, 34, 139, 34)))
            using (GraphicsPath myPath = new GraphicsPath())
            {
                myPath.AddPolygon(vertex);
                g.FillPath(b, myPath);
                g.DrawPath(myPen, myPath);
                for (int i = 0; i < 4; i++)
                {
                    g.FillRectangle(Brushes.Red, magic.recthandle[i]);
                }
            }
            // The dashed midlines mark the quarter each corner is kept in.
            Rectangle rect = catchRectangle;
            using (Pen pe = new Pen(Color.DodgerBlue, 2))
            {
                pe.DashPattern = new float[] { 3, 3 };
                g.DrawLine(pe, rect.X, rect.Y + rect.Height / 2, rect.X + rect.Width, rect.Y + rect.Height / 2);
                g.DrawLine(pe, rect.X + rect.Width / 2, rect.Y, rect.X + rect.Width / 2, rect.Y + rect.Height);
            }
        }

        /// <summary>
        /// Handle numbers follow DrawMagic: 1, 3, 5, 7 for the four corners, 0 for the edge band,
        /// -1 for a miss.
        /// </summary>
        private int HitTest(Point point)
        {
            for (int i = 0; i < 4; i++)
            {
                RectangleF handle = magic.recthandle[i];
                handle.Inflate(2, 2);
                if (handle.Contains(point))
                {
                    return i * 2 + 1;
                }
            }
            if (magic.ContainsE(point, magic.getupSize(vertex)) && !magic.ContainsE(point, magic.getdownSize(vertex)))
            {
                return 0;
            }
            return -1;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Right)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                dragHandle = HitTest(e.Location);
                lastPoint = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragHandle < 0 || e.Button != MouseButtons.Left)
            {
                int hit = HitTest(e.Location);
                this.Cursor = hit > 0 ? magic.GetHandleCursor(hit) : hit == 0 ? CursorEx.Move : CursorEx.Cross;
                return;
            }
            using (new AutomaticCanvasRefresherMagic(this, magic.GetBoundingBox))
            {
                if (dragHandle == 0)
                {
                    magic.Move(e.X - lastPoint.X, e.Y - lastPoint.Y);
                }
                else
                {
                    magic.MoveHandleTo(e.Location, dragHandle);
                }
            }
            lastPoint = e.Location;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragHandle = -1;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Button == MouseButtons.Left)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                this.DialogResult = DialogResult.OK;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }
    }
}
