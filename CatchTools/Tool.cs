/*
 * Base class for canvas tools. Each handler receives the DrawArea it acts on. Every handler here
 * is empty, so a subclass overrides only the mouse events it needs.
 */
using System.Windows.Forms;

namespace CatchTools
{
    public abstract class Tool
    {
        //鼠标按下
        public virtual void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {

        }
        //鼠标移动
        public virtual void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {

        }

        /// <summary>
        /// 双击
        /// </summary>
        /// <param name="drawArea"></param>
        /// <param name="e"></param>
        public virtual void MouseDoubleClick(DrawArea drawArea, MouseEventArgs e)
        {

        }
        //鼠标抬起
        public virtual void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {

        }
    }
}
