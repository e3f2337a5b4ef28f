/*
 * Keeps the canvas shapes in one list with the newest at index 0, since Add inserts at the front.
 * It paints from the last index down to 0, so newer shapes cover older ones. Painting runs in
 * layered passes by shape type, and each paint ends by raising ValueChanged. Selection, deletion
 * and reordering all work on the same list, and several of these methods read which column, magic
 * or table tool is selected on StaticValue.drawArea. ShowPropertiesDialog copies the last-used pen
 * and font settings onto the selection and records the change as a command on the DrawArea.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;


namespace CatchTools
{
    //序列化 特性
    [Serializable]
    public class GraphicsList : ISerializable
    {
        /// <summary>
        /// Public and shared by every method. The order is paint order reversed, so moving an entry
        /// changes what lies on top.
        /// </summary>
        public List<DrawObject> graphicsList;
        #region Serialization
        /// <summary>
        /// Serialized keys are Count plus Type0, Type1 and so on, one per shape.
        /// </summary>
        private const string entryCount = "Count";
        public const string entryType = "Type";
        /// <summary>
        /// Kept for DeleteSelection, which passes selected Magic shapes to it.
        /// </summary>
        private DrawArea drawAreaT;
        public GraphicsList(DrawArea drawArea)
        {
            drawAreaT = drawArea;
            this.graphicsList = new List<DrawObject>();
        }

        /// <summary>
        /// Rebuilds the list from the stored type names only, creating each shape through its
        /// parameterless constructor from this assembly. GetObjectData writes nothing beyond the
        /// count and the types.
        /// </summary>
        protected GraphicsList(SerializationInfo info, StreamingContext context)
        {
            this.graphicsList = new List<DrawObject>();
            int objectCount = info.GetInt32(entryCount);
            for (int i = 0; i < objectCount; i++)
            {
                // For i=2 the key is Type2. The invariant culture keeps the number format fixed.
                string typeInfo = info.GetString(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryType, i));
                DrawObject obj = (DrawObject)Assembly.GetExecutingAssembly().CreateInstance(typeInfo);
                this.graphicsList.Add(obj);
            }
        }
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(entryCount, this.graphicsList.Count);
            int index = 0;
            foreach (DrawObject obj in this.graphicsList)
            {
                // Full type names are written so that CreateInstance can find each class again.
                info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryType, index), obj.GetType().FullName);
                index++;
            }
        }
        #endregion

        #region Events
        public delegate void ValueChangeHandler (object sender, EventArgs e);
        public event ValueChangeHandler ValueChanged;
        #endregion

        #region Methods
        public void Change()
        {
            // Raised with a null sender and empty arguments. Nothing happens when no handler is
            // attached.
            if (ValueChanged != null)
            {
                ValueChanged(null, EventArgs.Empty );
            }
        }
        #endregion

        #region Drawing functions
        /// <summary>
        /// Paints in four passes, each running from the end of the list to index 0. The first pass
        /// paints Mosaic, Gaus and RectangleFill shapes so they lie at the bottom. The second
        /// paints all other shapes except Pointer and Step, the third paints Step shapes above
        /// those, and the fourth repaints the Catch shape nearest the end so its frame is on top.
        /// Every pass draws a selected shape's tracker right after the shape itself.
        /// </summary>
        public void Draw(Graphics g)
        {
            int count = this.graphicsList.Count;
            DrawObject obj;
            for (int i = count - 1; i >= 0; i--)
            {
                obj = (DrawObject)this.graphicsList[i];
                if (obj.NoteType == DrawToolType.Mosaic || obj.NoteType == DrawToolType.Gaus || obj.NoteType == DrawToolType.RectangleFill)
                {
                    obj.Draw(g);
                    if (obj.Selected)
                    {
                        obj.DrawTracker(g);
                    }
                }
            }

            for (int i = count - 1; i >= 0; i--)
            {
                obj = (DrawObject)this.graphicsList[i];
                switch(obj.NoteType)
                {
                    case DrawToolType.Mosaic:
                    case DrawToolType.Gaus:
                    case DrawToolType.RectangleFill:
                        break;
                    case DrawToolType.Pointer:
                        break;
                    case DrawToolType.Step:
                        break;               
                    default:
                        obj.Draw(g);
                        if (obj.Selected)
                        {
                            obj.DrawTracker(g);
                        }
                        break;
                }

            }
            for (int i = count - 1; i >= 0; i--)
            {
                obj = (DrawObject)this.graphicsList[i];
                switch(obj.NoteType)
                {
                    case DrawToolType.Step:
                        obj.Draw(g);
                        if (obj.Selected)
                        {
                            obj.DrawTracker(g);
                        }
                        break;               
                }

            }

            //最外边的框线
            for (int i = count - 1; i >= 0; i--)
            {
                obj = (DrawObject)this.graphicsList[i];
                if (obj.NoteType == DrawToolType.Catch)
                {
                    obj.Draw(g);
                    if (obj.Selected)
                    {
                        obj.DrawTracker(g);
                    }
                    // Stops at the first Catch found, so only one capture frame is repainted on
                    // top.
                    break;
                }

            }

            // Listeners hear of a change on every repaint, not only after edits.
            Change();
        }

        /// <summary>
        /// Same layering as Draw, except that the second pass also leaves out Magic and Column
        /// shapes, so this method never paints them.
        /// </summary>
        public void listDraw(Graphics g)
        {
            int count = this.graphicsList.Count;
            DrawObject obj;
            for (int i = count - 1; i >= 0; i--)
            {
                obj = (DrawObject)this.graphicsList[i];
                if (obj.NoteType == DrawToolType.Mosaic || obj.NoteType == DrawToolType.Gaus || obj.NoteType == DrawToolType.RectangleFill)
                {
                    obj.Draw(g);
                    if (obj.Selected)
                    {
                        obj.DrawTracker(g);
                    }
                }
            }
            for (int i = count - 1; i >= 0; i--)
            {
                obj = (DrawObject)this.graphicsList[i];
                switch(obj.NoteType)
                {
                    case DrawToolType.Mosaic:
                    case DrawToolType.Gaus:
                    case DrawToolType.RectangleFill:
                        break;
                    case DrawToolType.Pointer:
                        break;
                    case DrawToolType.Step:
                        break;
                    case DrawToolType.Magic:
                        break;
                    case DrawToolType.Column:
                        break;
                    default:
                        obj.Draw(g);
                        if(obj.Selected)
                        {
                            obj.DrawTracker(g);
                        }
                        break;
                }

            }
            for (int i = count - 1; i >= 0; i--)
            {
                obj = (DrawObject)this.graphicsList[i];
                switch(obj.NoteType)
                {
                    case DrawToolType.Step:
                        obj.Draw(g);
                        if (obj.Selected)
                        {
                            obj.DrawTracker(g);
                        }
                        break;

                }

            }

            //最外边的框线
            for (int i = count - 1; i >= 0; i--)
            {
                obj = (DrawObject)this.graphicsList[i];
                if (obj.NoteType == DrawToolType.Catch)
                {
                    obj.Draw(g);
                    if (obj.Selected)
                    {
                        obj.DrawTracker(g);
                    }
                    break;
                }

            }

            Change();
        }

        /// <summary>
        /// Same as Draw but without the final Catch pass. Catch shapes are painted only in the
        /// general pass, in list order.
        /// </summary>
        public void OutDraw(Graphics g)
        {
            int count = this.graphicsList.Count;
            DrawObject obj;
            for (int i = count - 1; i >= 0; i--)
            {
                obj = (DrawObject)this.graphicsList[i];
                if (obj.NoteType == DrawToolType.Mosaic || obj.NoteType == DrawToolType.Gaus || obj.NoteType == DrawToolType.RectangleFill)
                {
                    obj.Draw(g);
                    if (obj.Selected)
                    {
                        obj.DrawTracker(g);
                    }
                }
            }

            for (int i = count - 1; i >= 0; i--)
            {
                obj = (DrawObject)this.graphicsList[i];
                switch(obj.NoteType)
                {
                    case DrawToolType.Mosaic:
                    case DrawToolType.Gaus:
                    case DrawToolType.RectangleFill:
                        break;
                    case DrawToolType.Pointer:
                        break;
                    case DrawToolType.Step:
                        break;              
                    default:
                        obj.Draw(g);
                        if (obj.Selected)
                        {
                            obj.DrawTracker(g);
                        }
                        break;
                }

            }
            for (int i = count - 1; i >= 0; i--)
            {
                obj = (DrawObject)this.graphicsList[i];
            switch(obj.NoteType)
                {
                    case DrawToolType.Step:
                        obj.Draw(g);
                        if (obj.Selected)
                        {
                            obj.DrawTracker(g);
                        }
                        break;              
                }
            }
            Change();
        }
        #endregion

        #region Dump functions
        //测试
        public void Dump()
        {
            foreach (DrawObject o in this.graphicsList)
                o.Dump();
        }
        #endregion

        #region Properties
        //提取框选区域 扩展方法
        public IEnumerable<DrawObject> SelectedObjects
        {
            get
            {
                // Lazy: the filter runs each time the result is enumerated, so it always reflects
                // the current selection.
                return this.graphicsList.Where(o => o.Selected);
            }
        }

        public bool Clear()
        {
            // Returns whether anything was removed, so callers can tell a list that was already
            // empty.
            bool dirty = (this.graphicsList.Count > 0);
            this.graphicsList.Clear();
            return dirty;
        }

        public int Count
        {
            get
            {
                return this.graphicsList.Count;
            }
        }

        public DrawObject this[int index]
        {
            get
            {
                // An out-of-range index gives null instead of an exception.
                if (index < 0 || index >= this.graphicsList.Count)
                    return null;
                return this.graphicsList[index];
            }
        }
        #endregion

        #region Selection functions
        public int SelectionCount
        {
            get
            {
                int count = 0;
                // Counts by walking Selection, so each read costs a full pass over the list.
                foreach (DrawObject obj in Selection)
                    count++;
                return count;
            }
        }

        public IEnumerable<DrawObject> Selection
        {
            get
            {
                var items = from item in graphicsList
                    where item.Selected
                    select item;
                foreach (DrawObject obj in items)
                    yield return obj;
            }
        }
        #endregion

        public void Add(DrawObject obj)
        {
            // The newest shape goes to index 0, which the paint passes draw last.
            this.graphicsList.Insert(0, obj);
        }

        #region MoveTo function
        public void Insert(int index, DrawObject obj)
        {
            // Accepts only the index of an existing entry, so this cannot append at the end. Other
            // indexes are ignored silently.
            if (index >= 0 && index < this.graphicsList.Count)
            {
                this.graphicsList.Insert(index, obj);
            }
        }
        #endregion

        #region Replace function
        public void Replace(int index, DrawObject obj)
        {
            // Out-of-range indexes leave the list unchanged.
            if (index >= 0 && index < this.graphicsList.Count)
            {
                this.graphicsList.RemoveAt(index);
                this.graphicsList.Insert(index, obj);
            }
        }
        #endregion

        public void RemoveAt(int index)
        {
            // No range check here, so List<T> throws for a bad index.
            this.graphicsList.RemoveAt(index);
        }

        #region DeleteLastAddedObject function
        public void DeleteLastAddedObject()
        {
            // Removes the newest shape only while at least two remain, so the last shape in the
            // list is never removed here.
            if (this.graphicsList.Count > 0 && this.graphicsList.Count > 1)
            {
                this.graphicsList.RemoveAt(0);
            }
        }
        #endregion

        public void UnselectAll()
        {
            foreach (DrawObject o in this.graphicsList)
                o.Selected = false;
        }

        public void SelectObject(DrawObject drawObject)
        {
            // Looks for a list entry with the same ID, then sets Selected on the argument object
            // and stops at the first match.
            foreach (DrawObject o in this.graphicsList)
            {
                if (drawObject.ID == o.ID)
                {
                    drawObject.Selected = true;
                    break;
                }
            }
        }

        #region SelectAll function
        /// <summary>
        /// Selects by the tool active on StaticValue.drawArea, checked in this order: Column, then
        /// Magic, then Table (which covers LineX and LineY). The first selected tool decides, and
        /// every non-Pointer shape of another type is deselected. If none of the three tools is
        /// selected, nothing changes. Pointer shapes are never touched.
        /// </summary>
        public void SelectAll()
        {
            foreach (DrawObject obj in this.graphicsList)
            {
                //选择类别
                if (obj.NoteType != DrawToolType.Pointer)
                {
                    if (StaticValue.drawArea.DrawColumn.Selected)
                    {
                        if (obj.NoteType == DrawToolType.Column)
                        {
                            obj.Selected = true;
                        }
                        else
                        {
                            obj.Selected = false;
                        }
                    }
                    else if (StaticValue.drawArea.DrawMagic.Selected)
                    {
                        if (obj.NoteType == DrawToolType.Magic)
                        {
                            obj.Selected = true;
                        }
                        else
                        {
                            obj.Selected = false;
                        }
                    }
                    else if (StaticValue.drawArea.DrawTable.Selected)
                    {
                        if ((obj.NoteType == DrawToolType.LineX) || (obj.NoteType == DrawToolType.LineY))
                        {
                            obj.Selected = true;
                        }
                        else
                        {
                            obj.Selected = false;
                        }
                    }
                }
            }
        }
        #endregion

        #region DeleteSelection functions
        /// <summary>
        /// Walks back to front so RemoveAt never shifts an index still to be visited. Pointer
        /// shapes are kept. Magic shapes are not removed but trigger drawAreaT.setMagic while the
        /// magic tool is selected, and Column shapes go only while the column tool is selected.
        /// Every other selected shape is removed, and the result is true when any of this happened.
        /// </summary>
        public bool DeleteSelection()
        {
            bool dirty = false;
            int count = this.graphicsList.Count;
            for (int i = count-1;i >= 0;i--)
            {
                if (this.graphicsList[i].Selected)
                {
                    if (this.graphicsList[i].NoteType != DrawToolType.Pointer)
                    {
                        if (this.graphicsList[i].NoteType == DrawToolType.Magic)
                        {
                            if (StaticValue.drawArea.DrawMagic.Selected)
                            {
                                drawAreaT.setMagic();                             
                                dirty = true;                    
                            }
                        }
                        else if (this.graphicsList[i].NoteType == DrawToolType.Column)
                        {
                            if (StaticValue.drawArea.DrawColumn.Selected)
                            {
                                graphicsList.RemoveAt(i);                        
                                dirty = true;                            
                            }
                        }
                        else
                        {
                            graphicsList.RemoveAt(i);                       
                            dirty = true;
                        }
                    }
                }
            }
            return dirty;
        }

        public bool DeleteSelectionall()
        {
            bool dirty = false;
            int count = this.graphicsList.Count;
            // Removes every entry back to front, whether selected or not.
            for (int i = count-1;i >= 0;i--)
            {
                    graphicsList.RemoveAt(i);
            }
            return dirty;
        }

        public bool DeleteColumnall()
        {          
            // Column shapes survive only if they lie wholly inside the capture rectangle grown by
            // SizeOffset(1, 1). Contains requires full containment, so a column crossing the edge
            // is removed.
            Rectangle tempRectangle = StaticValue.Catch_Rectangle.SizeOffset(1, 1);
            bool dirty = false;
            int count = this.graphicsList.Count;
            for (int i = count-1;i >= 0;i--)
            {
                if (this.graphicsList[i].NoteType == DrawToolType.Column)
                {
                    if (!tempRectangle.Contains(this.graphicsList[i].Rectangle))
                    {
                        graphicsList.RemoveAt(i);
                    }                
                }
            }
            return dirty;
        }
        #endregion

        #region set sort
        //反顺序
        public List<DrawObject> BufferReverse()
        {
            // Swaps pairs from both ends in place. For 5 entries it swaps 0 with 4 and 1 with 3,
            // leaving 2 where it is. The same list instance is returned.
            for (int first = 0,
                    last = graphicsList.Count - 1;
                    first < (graphicsList.Count / 2);
                    ++first,
                    --last)
            {
                DrawObject temp = graphicsList[first];
                graphicsList[first] = graphicsList[last];
                graphicsList[last] = temp;
            }
            return graphicsList;

        }
        #endregion

        #region MoveSelectionToFront functions
        //前顺序
        public bool MoveSelectionToFront()
        {
            // Moves only the selected shape with the highest index to index 0, so it is painted
            // last. The loop breaks after the first hit from the end. Returns false when nothing
            // is selected.
            int count;
            int i;
            List<DrawObject> objects = new List<DrawObject>();
            count = this.graphicsList.Count;
            for (i = count - 1; i >= 0; i--)
            {
                if (this.graphicsList[i].Selected)
                {
                    objects.Add(this.graphicsList[i]);
                    this.graphicsList.RemoveAt(i);
                    break;
                }
            }
            count = objects.Count;
            for (i = 0; i < count; i++)
            {
                this.graphicsList.Insert(0, objects[i]);
            }
            return (count > 0);
        }

        /// <summary>
        /// Matches by reference, and each occurrence of the given Catch shape goes to index 0, on
        /// top of the paint order.
        /// </summary>
        public bool MoveSelectionToFront(DrawCatch drawCatch)
        {
            int count;
            int i;
            List<DrawObject> objects = new List<DrawObject>();
            count = this.graphicsList.Count;
            for (i = count - 1; i >= 0; i--)
            {
                if (this.graphicsList[i] == drawCatch)
                {
                    objects.Add(this.graphicsList[i]);
                    this.graphicsList.RemoveAt(i);
                }
            }
            count = objects.Count;
            for (i = 0; i < count; i++)
            {
                this.graphicsList.Insert(0, objects[i]);
            }
            return (count > 0);
        }
        #endregion

        #region MoveSelectionToBack functions
        /// <summary>
        /// Matching entries are appended at the end, which the paint passes draw first, so the
        /// shape ends up under all the others. Returns whether any match existed.
        /// </summary>
        public bool MoveSelectionToBack(DrawObject drawObject)
        {
            int count;
            int i;
            List<DrawObject> objects = new List<DrawObject>();
            count = this.graphicsList.Count;
            for (i = count - 1; i >= 0; i--)
            {
                if (this.graphicsList[i] == drawObject)
                {
                    objects.Add(this.graphicsList[i]);
                    this.graphicsList.RemoveAt(i);
                }
            }
            count = objects.Count;
            for (i = count - 1; i >= 0; i--)
            {
                this.graphicsList.Add(objects[i]);
            }
            return (count > 0);
        }

        //置后顺序
        public bool MoveSelectionToBack(DrawCatch drawCatch)
        {
            int count;
            int i;
            List<DrawObject> objects = new List<DrawObject>();
            count = this.graphicsList.Count;
            for (i = count - 1; i >= 0; i--)
            {
                if (this.graphicsList[i] == drawCatch)
                {
                    objects.Add(this.graphicsList[i]);
                    this.graphicsList.RemoveAt(i);
                }
            }
            count = objects.Count;
            for (i = count - 1; i >= 0; i--)
            {
                this.graphicsList.Add(objects[i]);
            }
            return (count > 0);
        }
        #endregion

        #region GetProperties
        //工具属性
        private GraphicsProperties GetProperties()
        {
            // Collects the settings the selection shares. Color and pen width are filled in only
            // when every selected shape agrees; otherwise they stay null. With no selection the
            // loop never runs, so the result holds Color.FromArgb(0) and width 1.
            GraphicsProperties properties = new GraphicsProperties();
            bool firstTime = true;
            int color = 0;
            int penWidth = 1;
            bool colorSame = true;
            bool penWidthSame = true;

            foreach (DrawObject obj in this.Selection)
            {
                if (firstTime)
                {
                    // Color is compared as an ARGB integer, so two equal colors with different
                    // names still match.
                    color = obj.Color.ToArgb();
                    penWidth = obj.PenWidth;
                    firstTime = false;
                }
                else
                {
                    if (obj.Color.ToArgb() != color) colorSame = false;
                    if (obj.PenWidth != penWidth) penWidthSame = false;
                }
            }
            if (colorSame)
            {
                properties.Color = Color.FromArgb(color);
            }
            if (penWidthSame)
            {
                properties.PenWidth = penWidth;
            }

            return properties;
        }
        #endregion

        #region Helpers
        //赋值工具属性
        private bool ApplyProperties()
        {
            // Copies each static last-used setting onto every selected shape: color, width, dash,
            // outline, double arrow, font size and font style. Reports whether any value differed.
            bool dirty = false;
            foreach (DrawObject obj in this.graphicsList)
            {
                //选择类别
                if (obj.Selected)
                {
                    if (obj.Color != DrawObject.LastUsedColor)
                    {
                        obj.Color = DrawObject.LastUsedColor;
                        dirty = true;
                    }
                    if (obj.PenWidth != DrawObject.LastUsedPenWidth)
                    {
                        obj.PenWidth = DrawObject.LastUsedPenWidth;
                        dirty = true;
                    }
                    if (obj.IsDot != DrawObject.LastIsDot)
                    {
                        obj.IsDot = DrawObject.LastIsDot;
                        dirty = true;
                    }
                    if (obj.IsOutline != DrawObject.LastIsOutline)
                    {
                        obj.IsOutline = DrawObject.LastIsOutline;
                        dirty = true;
                    }
                    if (obj.IsArrowBoth != DrawObject.LastIsArrowBoth)
                    {
                        obj.IsArrowBoth = DrawObject.LastIsArrowBoth;
                        dirty = true;
                    }
                    if (obj.FontSize != DrawObject.LastFontSize)
                    {
                        obj.FontSize = DrawObject.LastFontSize;
                        dirty = true;
                    }
                    if (obj.Fontstyle != DrawObject.LastFontstyle)
                    {
                        obj.Fontstyle = DrawObject.LastFontstyle;
                        dirty = true;
                    }
                }
            }
            return dirty;
        }
        //从页面对象赋值
        public bool ShowPropertiesDialog(DrawArea parent)
        {
            // Shows no dialog: with a selection it applies the last-used settings directly. The
            // command is created before ApplyProperties so it sees the old state. Only when
            // something changed does it take the new state and go into the history. Returns true
            // whenever at least one shape is selected.
            if (SelectionCount < 1)
                return false;
            else
            {
                CommandChangeState command = new CommandChangeState(this);
                if (ApplyProperties())
                {
                    command.NewState(this);
                    parent.AddCommandToHistory(command);
                }
                return true;
            }
        }
        #endregion
    }
}
