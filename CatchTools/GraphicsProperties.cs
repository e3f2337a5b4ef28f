/*
 * Carries the pen color and width that the selected shapes share. A null value means the shapes
 * differ, which is how GetProperties leaves it.
 */
using System.Drawing;

namespace CatchTools
{
    //图形工具属性
    class GraphicsProperties
    {
        private Color? color;
        private int ? penWidth;
        //工具属性
        public GraphicsProperties()
        {
            color = null;//颜色
            penWidth = null;//宽度
        }
        //pen属性
        public Color ? Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }

        public int ? PenWidth
        {
            get
            {
                return penWidth;
            }
            set
            {
                penWidth = value;
            }
        }
    }
}
