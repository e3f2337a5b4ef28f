using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CatchTools
{
    /// <summary>
    /// 静态辅助变量
    /// </summary>
    public static class StaticValue
    {
        public static DrawArea drawArea;
        public static DrawMagic drawMagic { get; set; }
        public static string TempPath { get; set; }
        /// <summary>
        /// This is a field, so callers can change its X or Width in place. The Rectangle properties
        /// below return copies and must be replaced as a whole.
        /// </summary>
        public static Rectangle Catch_Rectangle;
        /// <summary>
        /// 道具栏的主窗口句柄 针对视频屏幕抓取置顶
        /// </summary>
        public static nint FmIntPtr { get; set; }
        public static nint HideIntPtr { get; set; }
        public static Rectangle ScreenRectangle { get; set; }

        public static DrawToolType current_ToolType { get; set; }
        public static Rectangle current_Rectangle { get; set; }
        /// <summary>
        /// This differs from current_Rectangle only by case, and the two hold separate values.
        /// </summary>
        public static Rectangle Current_Rectangle { get; set; }
        public static string current_text { get; set; }
        public static bool isShowText { get; set; }
        public static bool isCatchScreen { get; set; }
        public static bool Can_Catch { get; set; }

        /// <summary>
        /// 捕获的句柄集合
        /// </summary>
        public static List<nint> handles { get; set; } = new List<nint>();

        /// <summary>
        /// 录制Gif地址
        /// </summary>
        public static string GifUrl { get; set; }

        /// <summary>
        /// 录制Gif名称
        /// </summary>
        public static string GifName { get; set; }

        /// <summary>
        /// 保存的图片名称
        /// </summary>
        public static string CatchName { get; set; } = "image";
        public static GraphicsPath graphicsPath { get; set; }
        public static nint MainintPtr { get; set; }
        public static nint MainintPtrback { get; set; }

        /// <summary>
        /// 9宫格外置截取方法
        /// </summary>
        public static Rectangle[] RectlistaList = new Rectangle[4];

        /// <summary>
        /// 录制视频存放文件夹
        /// </summary>
        public static string ModulesPath { get; set; } = AppDomain.CurrentDomain.BaseDirectory + "Modules\\";

        /// <summary>
        /// 主题颜色
        /// </summary>
        public static Color ThemeColor { get; set; } = Color.OrangeRed;

        public static bool Isblack { get; set; } = false;


        /// <summary>
        /// 动态gif录屏窗口
        /// </summary>
        public static GifFm gifFm { get; set; }
    }
}

namespace CatchTools
{
    // Undo/redo commands for delete
    class CommandDelete : Command
    {
        private List<DrawObject> cloneList;

        private DrawArea drawAreaT;

        public CommandDelete(GraphicsList graphicsList, DrawArea drawArea)
        {
            drawAreaT = drawArea;

            // Create a clone of every object
            this.cloneList = new List<DrawObject>();
            // The selection is cloned at construction, so this command must be created while the
            // selected objects are still in the list.
            foreach (DrawObject drawObject in graphicsList.Selection)
            {
                this.cloneList.Add(drawObject.Clone());
            }
        }

        public override void Undo(GraphicsList list)
        {
            // Restored objects are added after the selection is cleared. The same clone instances
            // go back on every Undo.
            list.UnselectAll();

            // Draw all objects again
            foreach (DrawObject drawObject in this.cloneList)
            {
                list.Add(drawObject);
            }
        }

        public override void Redo(GraphicsList list)
        {
            // Walking from the end keeps RemoveAt from shifting the indexes still to be visited.
            int numberOfObjects = list.Count;

            // Delete all objects again, which are in the cloneList
            //从末尾开始
            for (int i = numberOfObjects - 1; i >= 0; i--)
            {
                bool deleteObject = false;
                DrawObject drawObject = list[i];
                foreach (DrawObject cmpObject in this.cloneList)
                {
                    // Matching is by ID, which relies on the clones keeping the IDs of the objects
                    // they were made from.
                    if (drawObject.ID == cmpObject.ID)
                    {
                        deleteObject = true;
                        break;
                    }
                }

                if (deleteObject)
                {
                    list.RemoveAt(i);
                }
            }
        }
    }

    // Undo/redo commands for delete all
    class CommandDeleteAll : Command
    {
        private List<DrawObject> cloneList;

        public CommandDeleteAll(GraphicsList graphicsList)
        {
            this.cloneList = new List<DrawObject>();
            // The clones are taken from the last item to the first, and Undo adds them back in
            // that same order.
            int numberOfObjects = graphicsList.Count;
            for (int i = numberOfObjects - 1; i >= 0; i--)
            {
                // Create a clone of this object
                this.cloneList.Add(graphicsList[i].Clone());
            }
        }

        public override void Undo(GraphicsList list)
        {
            // Draw all objects again
            foreach (DrawObject drawObject in this.cloneList)
            {
                list.Add(drawObject);
            }
        }

        public override void Redo(GraphicsList list)
        {
            // This clears the whole list, including anything added after the command was created.
            list.Clear();
        }
    }
    public abstract class Command
    {
        protected Command()
        {
        }

        //The paint drawing of the Undo function
        public abstract void Undo(GraphicsList list);
        //The paint drawing of the Redo function
        public abstract void Redo(GraphicsList list);
    }

    // Undo/redo commands for add
    class CommandAdd : Command
    {
        //The only one of the graph of the added
        private DrawObject drawObject;

        //Construction method
        public CommandAdd(DrawObject drawObject)
        {
            // Create a clone
            this.drawObject = drawObject.Clone();
        }
        //Implement Undo
        public override void Undo(GraphicsList list)
        {
            // This removes whatever object was added last, which is only this one if nothing was
            // added after it.
            list.DeleteLastAddedObject();
        }

        /// <summary>
        /// 更改绘图文本内容
        /// </summary>
        /// <param name="drawObject"></param>
        /// <param name="list"></param>
        public void ChangeText(DrawObject drawObject, GraphicsList list)
        {
            // The given object itself is stored, not a clone, so later edits to it show on Redo.
            // The list argument is not used.
            this.drawObject = drawObject;
        }

        //Implement Redo
        public override void Redo(GraphicsList list)
        {
            list.UnselectAll();
            // Each Redo adds the same stored instance again.
            list.Add(this.drawObject);
        }
    }
}
