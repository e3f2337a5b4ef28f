/*
 * Nested in the DrawArea form, declares an enum of three pixel channel orders and a delegate
 * shaped for the Win32 window-enumeration callback, which receives a window handle and caller
 * data.
 */
using System;
using System.Windows.Forms;

namespace CatchTools

{
    public partial class DrawArea : System.Windows.Forms.Form
    {
        #region 截图

        /// <summary>
        /// 判断图片格式
        /// </summary>
        public enum ColorFormat
        {
            RGB,
            RGBA,
            ARGB
        }

        /// <summary>
        /// 遍历窗口句柄的回调函数
        /// </summary>
        /// <param name="hWnd">句柄值</param>
        /// <param name="lParam">相应的用户定义变量</param>
        /// <returns>是否继续枚举，True继续，False终止</returns>
        public delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);


        #endregion

    }
}
