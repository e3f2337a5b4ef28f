/*
 * Base type for drawable annotation objects: it holds each object's style (color, pen width, dot,
 * outline, arrows, font) and the static "last used" style values that Initialize copies into a new
 * instance. Subclasses supply geometry by overriding GetHandle, HandleCount, HitTest, Move and the
 * other virtual members, whose base versions return neutral values such as -1, false or an empty
 * point. DrawTracker uses GetHandle and HandleCount through GetHandleRectangle to draw selection
 * handles, with a different style for each NoteType. Clone implementations can call
 * FillDrawObjectFields to carry some of this state over to the copy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// Base class of the drawable objects.
    /// </summary>
    public abstract class DrawObject
    {
        private bool selected;
        private Color color;
        private int penWidth;
        protected int TrackerSize = 10;
        public bool isloadingchange=false;
      
        private int id;
        private const string entryColor = "Color";
        private const string entryPenWidth = "PenWidth";

        public Point StartPoint;
        public Point EndPoint;

        public DrawObject()
        {
            // The identifier starts as the object's hash code. The ID setter lets
            // FillDrawObjectFields give a clone the same ID as its source.
            id = GetHashCode();
        }



        public abstract DrawObject Clone();
        

        ///// <summary>
        ///// Returns the boundingbox of a transformed Rectangle.
        ///// </summary>
        public abstract Rectangle GetBoundingBox();
      
        /// <summary>
        /// True when the two values differ by less than 6. For example, 10 and 15 differ by 5 and
        /// give true, while 10 and 16 give false.
        /// </summary>
        public static bool IsLimt(int a, int b)
        {
            int c = Math.Abs(a - b);
            if (c < 6)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
      

        public bool Selected
        {
            get { return selected; }
            // Setting Selected writes both the backing field and IsSelected. Setting IsSelected
            // directly does not change the field that Selected returns, so the two can hold
            // different values.
            set { IsSelected = selected = value; }
        }
        public bool Ismove = true;

        public bool IsSelected { get; set; }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }



      
        public Bitmap currentImage { get; set; }
        public Rectangle currentRect { get; set; }
        public Rectangle LastRect { get; set; }
        public virtual string LastText
        {
            get;
            set;
        }
        public virtual bool IsChange
        {
            get;
            set;
        }

        public virtual string Text { get; set; }
        public virtual Font Font { get; set; }

        /// <summary>
        /// 是否启动缓存
        /// </summary>
        public virtual bool IsCache { get; set; }

        public virtual bool IsChangeColor
        {
            get;set;
        }

     

        ///// <summary>
        ///// Returns true if one of the given key modifiers was pressed
        ///// </summary>
        public virtual bool IsAnyModifierPressed(KeyModifiers modifiers)
        {
            bool retVal = false;
            if ((modifiers & KeyModifiers.Shift) != 0)
                retVal |= (Control.ModifierKeys & Keys.Shift) != 0;
            if ((modifiers & KeyModifiers.Alt) != 0)
                retVal |= (Control.ModifierKeys & Keys.Alt) != 0;
            if ((modifiers & KeyModifiers.Ctrl) != 0)
                retVal |= (Control.ModifierKeys & Keys.Control) != 0;
            return retVal;
        }
        public virtual Rectangle Rectangle
        { get; set; }



        //格式化标准矩形类
        public virtual Rectangle RectangleT
        {
            // Recomputed from Rectangle on every read and has no setter, so any change has to go
            // through Rectangle.
            get { return this.Rectangle.GetNormalizedRectangle(); }
        }

        /// <summary>
        /// 附加矩形 判断是否在矩形内部的矩形范围 用于画笔扩大范围
        /// </summary>
        public virtual Rectangle AddRectangle
        {
            get;
            set;
        }

        /// <summary>
        /// 是否在截图
        /// </summary>
        public virtual bool IsCatch
        {
            get;
            set;
        }


        /// <summary>
        /// 便签类型
        /// </summary>
        public virtual DrawToolType NoteType
        {
            get;set;
        }




        /// <summary>
        /// Starting pen width that Initialize gives a new object until LastUsedPenWidth is changed.
        /// </summary>
        private static int lastUsedPenWidth = 1;

        /// <summary>
        /// Pen width
        /// </summary>
        public int PenWidth
        {
            get { return penWidth; }
            set { penWidth = value; }
        }

        /// <summary>
        /// Together with LastFontstyle, these are the font defaults that Initialize copies into
        /// FontSize and Fontstyle.
        /// </summary>
        public static float LastFontSize { get; set; } = 14;
        public static string LastFontstyle { get; set; } = "微软雅黑";


        /// <summary>
        /// Snaps a position to a degree-based grid
        /// </summary>
        /// <param name="pos">Position to snap</param>
        /// <param name="pos2">Second position, used to determine the direction and distance</param>
        /// <param name="degree">Degree-value for grid</param>
        /// <param name="startDegree">Starting angle in Degree</param>
        public static Point SnapPositionToDegree(Point pos, Point pos2, float degree, float startDegree)
        {
            // Finds the angle from pos to pos2, adds the start offset, rounds to the nearest
            // multiple of degree, then removes the offset. The result is the point at the original
            // pos-to-pos2 distance from pos along the snapped angle. For example, with degree 45,
            // startDegree 0 and a 50° direction, 50/45 rounds to 1, so the point lands at 45°.
            double lookAtRadian = MathHelpers.LookAtRadian((Vector)pos, (Vector)pos2);
            float startRadian = MathHelpers.DegreeToRadian(startDegree);

            float radian = MathHelpers.DegreeToRadian(degree);
            radian = (float)Math.Round((lookAtRadian + startRadian) / radian) * radian - startRadian;

            float d = MathHelpers.Distance((Vector)pos, (Vector)pos2);
            return (Point)((Vector)pos + MathHelpers.RadianToVector2(radian, d));
        }

        /// <summary>
        /// Returns the count of object-handles.
        /// </summary>
        public virtual int HandleCount
        {
            // The base reports no handles. The handle loops in DrawTracker therefore draw nothing
            // for a subclass that does not override this.
            get { return 0; }
        }

        public int ID { get { return id; } set { id = value; } }

        /// <summary>
        /// Color that Initialize gives new objects, starting as black.
        /// </summary>
        static Color lastUsedColor = Color.Black;
        /// <summary>
        /// Last color which is used
        /// </summary>
        public static Color LastUsedColor
        {
            get { return DrawObject.lastUsedColor; }
            set { DrawObject.lastUsedColor = value; }
        }
        public static int LastUsedPenWidth
        {
            get { return DrawObject.lastUsedPenWidth; }
            set { DrawObject.lastUsedPenWidth = value; }
        }
        public static bool LastIsDot { get; set; }
        public static bool LastIsOutline { get; set; }
        /// <summary>
        /// Font size
        /// </summary>
        public float FontSize { get; set; }
        /// <summary>
        /// Fontstyle
        /// </summary>
        public string Fontstyle { get; set; }

        /// <summary>
        /// Is dot line
        /// </summary>
        public bool IsDot { get; set; }
        public static bool LastIsArrowBoth
        { get; set; }
        /// <summary>
        /// IsArrowBoth
        /// </summary>
        public bool IsArrowBoth
        { get; set; }
        /// <summary>
        /// 鼠标按下时 是否移动
        /// </summary>
        public bool IsMove { get; set; }
        /// <summary>
        /// Is outline
        /// </summary>
        public bool IsOutline { get; set; }

        /// <summary>
        /// Draws the DrawObject to a given Graphics.
        /// </summary>
        public virtual void Draw(Graphics g)
        {
        }

        public Bitmap BackgroundImageEx { get; set; }

        /// <summary>
        /// The positio of a given handle.
        /// </summary>
        /// <param name="handleNumber">
        /// Number of the handle whichs position  should be returned.
        /// </param>
        public virtual Point GetHandle(int handleNumber)
        {
            return new Point(0, 0);
        }


        /// <summary>
        /// The rectangle of a handle
        /// </summary>
        /// <param name="handleNumber">handle number</param>
        public virtual Rectangle GetHandleRectangle(int handleNumber)
        {
            // Builds a square centered on the handle point. Its half-side is whatever
            // PrimaryScreen.DPIValue returns for 4, and its full side is twice that.
            int size = PrimaryScreen.DPIValue(4);
            Point point = GetHandle(handleNumber);

            return new Rectangle(point.X - size, point.Y - size, size * 2, size * 2);
        }

        public virtual Rectangle GetHandleRectangle2(int handleNumber)
        {
            // Smaller variant of GetHandleRectangle, built from the value for 3. DrawTracker uses
            // it for the square handles of the dashed-box types.
            int size = PrimaryScreen.DPIValue(3);

            Point point = GetHandle(handleNumber);
            return new Rectangle(point.X - size, point.Y - size, size * 2, size * 2);
        }


        /// <summary>
        /// Draws the TrackerPoints of a DrawObject
        /// </summary>
        public virtual void DrawTracker(Graphics g)
        {
            // The smoothing mode is set before the Selected check, so it changes the Graphics
            // state even when nothing is drawn.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            if (!this.Selected)
                return;

            // The box's top-left corner starts at handle 1. It switches to handle 3's X when
            // handle 3 lies to the left, and to handle 5's Y when handle 5 lies above.
            int x1 = this.GetHandle(1).X;

            int y1 = this.GetHandle(1).Y;
            if ((this.GetHandleRectangle(3).X - this.GetHandleRectangle(1).X) < 0)
            {
                x1 = this.GetHandle(3).X;
            }
            if ((this.GetHandleRectangle(5).Y - this.GetHandleRectangle(1).Y) < 0)
            {
                y1 = this.GetHandle(5).Y;
            }

            // Both handle rectangles are offset by the same size, so these differences equal the
            // differences between the handle points. For example, handles 1 (100,50), 3 (40,50)
            // and 5 (100,90) give x1=40, y1=50, w=60, h=40.
            int w = (int)(this.GetHandleRectangle(3).X - this.GetHandleRectangle(1).X);
            int h = (int)(this.GetHandleRectangle(5).Y - this.GetHandleRectangle(1).Y);

            w = Math.Abs(w);
            h = Math.Abs(h);
            // Objects smaller than 6 pixels in both directions get no tracker at all.
            if (w < 6 && h < 6) return;
            // A polygon shows only two handles: the first one and the one numbered HandleCount.
            if (NoteType == DrawToolType.Polygon)
            {
                Brush brush = new SolidBrush(Color.White);
                Pen p3 = new Pen(Color.Red, 2);
                g.FillEllipse(brush, GetHandleRectangle(1));
                g.DrawEllipse(p3, GetHandleRectangle(1));

                g.FillEllipse(brush, GetHandleRectangle(HandleCount));
                g.DrawEllipse(p3, GetHandleRectangle(HandleCount));
                p3.Dispose();
                brush.Dispose();
            }
            else if (NoteType == DrawToolType.Catch)
            {
                // Catch, Magic and MultiCatch objects draw no tracker.
                return;
            }
            else if (NoteType == DrawToolType.Magic)
            {
                return;
            }
            else if (NoteType == DrawToolType.MultiCatch)
            {
                return;
            }
            else if (NoteType == DrawToolType.Step)
            {
                // A step marker gets only a gray dashed box padded by 2 pixels on each side, and
                // no handles.
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;


                Pen p3 = new Pen(Color.Gray, 1);
                p3.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                p3.DashPattern = new float[] { 5F, 5F };
                Rectangle rect1 = new Rectangle(x1 - 2, y1 - 2, w + 4, h + 4);

                g.DrawRectangle(p3, rect1);
              
                p3.Dispose();
            }
            else if (NoteType == DrawToolType.Table)
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // Table objects show every handle as a white circle with a thin dim-gray outline.
                for (int i = 1; i <= this.HandleCount; i++)
                {

                    Brush brush = new SolidBrush(Color.White);
                    Pen p3 = new Pen(Color.DimGray, 1);
                    g.FillEllipse(brush, GetHandleRectangle(i));
                    g.DrawEllipse(p3, GetHandleRectangle(i));
                    p3.Dispose();
                    brush.Dispose();
                }
            }
            else if (NoteType == DrawToolType.Gaus || NoteType == DrawToolType.Mosaic || NoteType == DrawToolType.Text || NoteType == DrawToolType.Highlight || NoteType == DrawToolType.RectangleFill || NoteType == DrawToolType.Column)

            {
                if (NoteType == DrawToolType.Column )
                {
                    // A column's tracker depends on shared global state: it is drawn only while
                    // StaticValue.drawArea.DrawColumn is selected.
                    if(!StaticValue.drawArea.DrawColumn.Selected )
                    {
                        return;
                    }
                }

                Pen p3 = new Pen(Color.Gray, 1);
                p3.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                p3.DashPattern = new float[] { 5F, 5F };
                Rectangle rect1 = new Rectangle(x1, y1, w, h);

                g.DrawRectangle(p3, rect1);
                p3.Dispose();

                // The square handles are drawn only when StaticValue.isShowText is false, leaving
                // just the dashed box in the other case.
                if (!StaticValue.isShowText)
                {
                    for (int i = 1; i <= this.HandleCount; i++)
                    {
                        Brush brush = new SolidBrush(Color.FromArgb(199, 199, 199));
                        Pen p2 = new Pen(Color.Gray, 1);

                        g.FillRectangle(brush, GetHandleRectangle2(i));
                        g.DrawRectangle(p2, GetHandleRectangle2(i));
                        p2.Dispose();
                        brush.Dispose();
                    }
                }

            }
            else
            {
                // An ellipse also gets a thin red bounding rectangle. After that, like every other
                // remaining type, it gets red-outlined white circles at each handle.
                if (NoteType == DrawToolType.Ellipse)
                {
                    Pen p2 = new Pen(Color.Red, 1);
                    Rectangle rect = new Rectangle(x1, y1, w, h);

                    g.DrawRectangle(p2, rect);

                    p2.Dispose();

                }
                for (int i = 1; i <= this.HandleCount; i++)
                {

                    Brush brush = new SolidBrush(Color.White);
                    Pen p3 = new Pen(Color.Red, 2);
                    g.FillEllipse(brush, GetHandleRectangle(i));
                    g.DrawEllipse(p3, GetHandleRectangle(i));
                    p3.Dispose();
                    brush.Dispose();

                }



            }
           
        }

        /// <summary>
        /// Returns the number of the handle at a given point.
        /// </summary>
        public virtual int HitTest(Point point)
        {



            // -1 means no handle was hit. Subclasses return a handle number when they override
            // this.
            return -1;

        }

        public virtual int HitCatch(Point point)
        {
            // Like HitTest, the base version reports no hit with -1.
            return -1;
        }

        /// <summary>
        /// Returns true, if the point is inside the DrawObject.
        /// </summary>
        public virtual bool PointInObject(Point point)
        {
            // The base object contains no points. Subclasses define their own shape test.
            return false;
        }

        public virtual bool PointInObject2(Point point)
        {
            return false;
        }


        /// <summary>
        /// Returns the Cursor for a given handle
        /// </summary>
        /// <param name="handleNumber">
        /// Handle number for which the cursor should be returned
        /// </param>
        public virtual Cursor GetHandleCursor(int handleNumber)
        {
            // Cursor shown over any handle unless a subclass picks another one.
            return CursorEx.Cross;
        }

        public virtual bool IntersectsWith(Rectangle rectangle)
        {
            // The base never intersects anything, so a subclass that does not override this cannot
            // be found by rectangle selection through this method.
            return false;
        }

        /// <summary>
        /// Calls by clicking on the object.
        /// </summary>
        public virtual void Move(int deltaX, int deltaY)
        {
        }

        /// <summary>
        /// Zero counts as positive and returns 1.
        /// </summary>
        static public int SignMultiplier(int value)
        {
            if (value < 0)
                return -1;
            else
                return 1;
        }
        /// <summary>
        /// Shrinks the longer side to the length of the shorter one and keeps each side's sign,
        /// while leaving the location unchanged. For example, width -80 and height 30 become width
        /// -30 and height 30.
        /// </summary>
        static public Rectangle MakeSquare(Rectangle rectangle)
        {
            int min = Math.Min(Math.Abs(rectangle.Width), Math.Abs(rectangle.Height));
            rectangle.Height = min * SignMultiplier(rectangle.Height);
            rectangle.Width = min * SignMultiplier(rectangle.Width);
            return rectangle;
        }
        /// <summary>
        /// Moves the DrawObject.
        /// </summary>
        /// <param name="point">Point to which the DrawObject should be moved</param>
        /// <param name="handleNumber">HandleNumber which should be moved</param>
        public virtual void MoveHandleTo(Point point, int handleNumber)
        { }

        /// <summary>
        /// Moves the DrawObject.
        /// </summary>
        /// <param name="point">Point to which the DrawObject should be moved</param>
        /// <param name="handleNumber">HandleNumber which should be moved</param>
        /// <param name="shiftPressed">True, if shift-button is pressed while moving the handle.</param>
        public virtual void MoveHandleTo(Point point, int handleNumber, bool shiftPressed)
        { }

        /// <summary>
        /// Dumps points.
        /// </summary>
        public virtual void Dump()
        { }

        public virtual void Normalize()
        { }

        protected void Initialize()
        {
            // Copies the static last-used style into this instance. Subclass constructors call
            // this so a new object starts with the settings most recently chosen.
            this.Color = lastUsedColor;
            this.PenWidth = lastUsedPenWidth;
            this.IsDot = LastIsDot;
            this.IsOutline = LastIsOutline;
            this.IsArrowBoth = LastIsArrowBoth;
            this.Fontstyle = LastFontstyle;
            this.FontSize = LastFontSize;
        }

        /// <summary>
        /// Copies selection, color, pen width, IsDot and ID into the target. Selection is written
        /// to the backing field, so the target's IsSelected is not updated. IsOutline, IsArrowBoth
        /// and the font fields are not copied.
        /// </summary>
        protected void FillDrawObjectFields(DrawObject drawObject)
        {
            drawObject.selected = this.selected;

            drawObject.color = this.color;
            drawObject.penWidth = this.penWidth;
            drawObject.IsDot = IsDot;
            drawObject.ID = this.ID;
        }
    }

    /// <summary>
    /// Defines some keyboard modifiers
    /// </summary>
    [System.Flags]
    public enum KeyModifiers
    {
        /// <summary>
        /// The values are distinct powers of two, so they can be combined with | and tested with
        /// &amp; as IsAnyModifierPressed does.
        /// </summary>
        Shift = 1,
        Ctrl = 2,
        Alt = 4
    }
}
