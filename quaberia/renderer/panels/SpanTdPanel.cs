/*
 * Fills a table grid slot that is covered by another cell's row or column span. It is built on a
 * fresh TdBean derived from the parent's bean and keeps a reference to the spanning cell. Its
 * width and height always stay 0, its axis and superscript line are set to NOT_SET_VALUE on
 * recalculation, and its baseline calculation does nothing.
 */
using quaberia.common.mathml.beans;

namespace quaberia.renderer.panels
{
    public class SpanTdPanel : TdPanel
    {
        private TdPanel tdPanel;

        public SpanTdPanel(Panel _parent, TdPanel _tdPanel) :
            base(new TdBean(_parent.getBean()), _parent)
        {
            tdPanel = _tdPanel;
            Contenu _contenu = getContenu();
            // All metrics start at zero so the placeholder takes up no space before any calculate
            // call runs.
            _contenu.setContenuWidth(0);
            _contenu.setContenuHeight(0);
            _contenu.setAxis(0);
            _contenu.setSuperscriptline(0);
        }

        public override void calculateWidth()
        {
            Contenu _contenu = getContenu();
            _contenu.setContenuWidth(0);
        }

        public override void calculateHeight()
        {
            Contenu _contenu = getContenu();
            _contenu.setContenuHeight(0);
        }

        /// <summary>
        /// After construction, the axis and superscript line switch from 0 to NOT_SET_VALUE once
        /// these methods run.
        /// </summary>
        public override void calculateAxisLine()
        {
            Contenu _contenu = getContenu();
            _contenu.setAxis(RendererManager.NOT_SET_VALUE);
        }

        public override void calculateBaseline()
        {
        }

        public override void calculateSuperscriptLine()
        {
            Contenu _contenu = getContenu();
            _contenu.setSuperscriptline(RendererManager.NOT_SET_VALUE);
        }

        public virtual TdPanel getTdPanel()
        {
            return tdPanel;
        }
    }
}
