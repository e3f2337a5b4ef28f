/*
 * Panel subclass that adds nothing and only passes its bean and parent to the base constructor.
 */
using System.Windows.Forms;
using quaberia.common.mathml.beans;

namespace quaberia.renderer.panels
{
    public class NonePanel : Panel
    {
        public NonePanel(MathMLBean _bean, Panel _parent) : base(_bean, _parent)
        {
        }
    }
}
