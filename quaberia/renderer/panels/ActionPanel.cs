using quaberia.common.mathml.beans;
using quaberia.implspec;

namespace quaberia.renderer.panels
{
    /// <summary>
    /// maction. Only the child named by selection (1-based, default 1) gets a panel and is shown.
    /// </summary>
    public class ActionPanel : Panel
    {
        public ActionPanel(MathMLBean _bean, Panel _parent) : base(_bean, _parent) { }

        public override void addChildrenToPanel()
        {
            java.util.List children = getBean().getChildren();
            // With no children, no panel is added and the content stays empty.
            if (children == null || children.size() == 0) return;
            int selection = QuabeRiaTransform.getIntegerValue(((ActionBean)getBean()).getSelection(), 1);
            // An out-of-range selection falls back to the first child. For example, selection 5
            // with 3 children shows child 1.
            if (selection < 1 || selection > children.size()) selection = 1;
            getContenu().getPanelChildren().add(RendererManager.generatePanelStructure((MathMLBean)children.get(selection - 1), this));
        }

        public override void calculateAxisLine()
        {
            base.calculateAxisLine();
            if (getContenu().getPanelChildren().size() == 1)
            {
                Panel child = (Panel)getContenu().getPanelChildren().get(0);
                getContenu().setAxis(child.getY() + child.getAxis());
            }
        }

        /// <summary>
        /// Unlike calculateAxisLine, this does not call the base. When the child has no baseline,
        /// the baseline is left as it was.
        /// </summary>
        public override void calculateBaseline()
        {
            if (getContenu().getPanelChildren().size() == 1)
            {
                Panel child = (Panel)getContenu().getPanelChildren().get(0);
                if (child.getBaseline() != RendererManager.NOT_SET_VALUE)
                {
                    getContenu().setBaseline(child.getY() + child.getBaseline());
                }
            }
        }
    }
}
