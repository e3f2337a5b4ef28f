using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CatchTools
{
    /// <summary>
    /// Right-click menu of the pinned windows: white, no image margin, the program's font. The
    /// windows give it a ComboxbtnRenderer for the theme colour.
    /// </summary>
    public class ContextMenuHelp : ContextMenuStrip
    {
        public ContextMenuHelp()
        {
            Init();
        }

        public ContextMenuHelp(IContainer container) : base(container)
        {
            Init();
        }

        private void Init()
        {
            this.BackColor = Color.White;
            this.Font = new Font("微软雅黑", 9F);
            this.ShowImageMargin = false;
        }
    }
}
