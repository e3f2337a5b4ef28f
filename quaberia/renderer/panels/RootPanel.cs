using quaberia.renderer.shapes;
using quaberia.common.mathml.beans;

namespace quaberia.renderer.panels
{
    /// <summary>
    /// mroot. Child 0 is the base, drawn under the radical as in msqrt; child 1 is the index, set
    /// on the radical's hook.
    /// </summary>
    public class RootPanel : Panel
    {
        /// <summary>
        /// The index ends this share of the radical's height above the radical's bottom.
        /// </summary>
        private static double INDEX_RISE = 0.45;

        public RootPanel(MathMLBean _bean, Panel _parent) : base(_bean, _parent) { }

        public override void positionChildren()
        {
            Contenu cRes = getContenu();
            // Shapes are cleared so that a repeat pass doesn't draw a second radical.
            cRes.getShapeList().clear();
            RootBean myBean = (RootBean)getBean();
            Panel _base = (Panel)cRes.getPanelChildren().get(0);
            Panel index = (Panel)cRes.getPanelChildren().get(1);

            int height = _base.getHeight();
            int sqrtwidth = SqrtPanel.getSqrtWidth(height);
            int sqrtheight = SqrtPanel.getSqrtHeight(height);
            // The index's right edge sits at the middle of the radical; the radical moves right
            // and down when the index needs the room.
            int x = System.Math.Max(0, index.getWidth() - sqrtwidth / 2);
            int y = System.Math.Max(0, index.getHeight() - (int)(sqrtheight * INDEX_RISE));
            index.setX(x + sqrtwidth / 2 - index.getWidth());
            index.setY(y + (int)(sqrtheight * INDEX_RISE) - index.getHeight());

            QuabeRiaPoint pe = SqrtPanel.drawSqrt(cRes, x, y, _base.getWidth(), height, sqrtwidth, myBean.getStyle(), myBean.isClosed(), myBean.getClosedLength(), "ltr");
            _base.setX((int)pe.getX());
            _base.setY((int)pe.getY() + 1);
            setInsideMarginRight(1);
        }

        public override void calculateAxisLine()
        {
            Panel _base = (Panel)getContenu().getPanelChildren().get(0);
            getContenu().setAxis(_base.getY() + _base.getAxis());
        }

        public override void calculateBaseline()
        {
            Panel _base = (Panel)getContenu().getPanelChildren().get(0);
            if (_base.getBaseline() != RendererManager.NOT_SET_VALUE)
                getContenu().setBaseline(_base.getY() + _base.getBaseline());
            else
                getContenu().setBaseline(RendererManager.NOT_SET_VALUE);
        }

        public override void calculateSuperscriptLine()
        {
            // As msqrt, a radical reports no superscript line.
            getContenu().setSuperscriptline(RendererManager.NOT_SET_VALUE);
        }
    }
}
