/*
 * Stands in for an empty table cell: a TdPanel on a new TdBean built from the parent panel's bean,
 * whose content always measures 0 wide and 0 high.
 */
using quaberia.common.mathml.beans;

namespace quaberia.renderer.panels {

    public class EmptyTdPanel : TdPanel {
        /// <summary>
        /// The constructor sets axis and superscript line to 0, but calculateAxisLine and
        /// calculateSuperscriptLine reset them to NOT_SET_VALUE, so the values seen depend on
        /// whether layout has run.
        /// </summary>
        public EmptyTdPanel(Panel _parent) : base(new TdBean(_parent.getBean()), _parent) {
            Contenu contenu = getContenu();
            contenu.setContenuWidth(0);
            contenu.setContenuHeight(0);
            contenu.setAxis(0);
            contenu.setSuperscriptline(0);
        }

        public override void calculateWidth() {
            Contenu contenu = getContenu();
            contenu.setContenuWidth(0);
        }

        public override void calculateHeight() {
            Contenu contenu = getContenu();
            contenu.setContenuHeight(0);
        }

        public override void calculateAxisLine() {
            Contenu contenu = getContenu();
            contenu.setAxis(RendererManager.NOT_SET_VALUE);
        }

        /// <summary>
        /// Left empty, so the content keeps whatever baseline it already holds.
        /// </summary>
        public override void calculateBaseline() {
        }

        public override void calculateSuperscriptLine() {
            Contenu contenu = getContenu();
            contenu.setSuperscriptline(RendererManager.NOT_SET_VALUE);
        }
    }
}
