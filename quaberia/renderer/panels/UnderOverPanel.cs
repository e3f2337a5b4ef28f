/*
 * Lays out an under/over construct whose panel children are, in order, base, under script and over
 * script. Its baseline, axis and superscript line are derived from the base. Stretching requests
 * are passed on to the base with the scripts' height subtracted.
 */
using quaberia.common.mathml.beans;

namespace quaberia.renderer.panels
{
    public class UnderOverPanel : Panel
    {
        /// <summary>
        /// Set by the first display-style positioning pass, so the changed-dimension flag is raised
        /// only on that pass.
        /// </summary>
        private bool stretched = false;

        public UnderOverPanel(MathMLBean _bean, Panel _parent)
            : base(_bean, _parent)
        {
        }

        /// <summary>
        /// maxWidth is the widest of the three panels and is passed to OverPanel and UnderPanel. In
        /// non-display style with movable limits, the scripts are placed as a plain subscript and
        /// superscript with zero shifts. Otherwise they are placed below and above the base.
        /// </summary>
        public override void positionChildren()
        {
            UnderOverBean bean = (UnderOverBean)getBean();
            Contenu arrayPanels = getContenu();
            bool accentunder = bean.isAccentunder();
            bool accent = bean.isAccent();
            string align = bean.getAlign();
            string underspace = bean.getUnderSpace();
            string overspace = bean.getOverSpace();
            Panel pBase = (Panel)arrayPanels.getPanelChildren().get(0);
            Panel pUnder = (Panel)arrayPanels.getPanelChildren().get(1);
            Panel pOver = (Panel)arrayPanels.getPanelChildren().get(2);
            int maxWidth = pUnder.getWidth();
            if (pBase.getWidth() > maxWidth)
            {
                maxWidth = pBase.getWidth();
            }
            if (pOver.getWidth() > maxWidth)
            {
                maxWidth = pOver.getWidth();
            }
            if (!bean.getStyle().isDisplaystyle() && bean.getMovablelimits())
            {
                SubPanel.postionPanels(pBase, pUnder, "0", "0");
                SupPanel.postionPanels(pBase, pOver, "0", "0");
            }
            else
            {
                OverPanel.postionPanels(pBase, pOver, accent, align, overspace, maxWidth, getDir(), stretched);
                UnderPanel.postionPanels(pBase, pUnder, accentunder, align, underspace, maxWidth, getDir(), stretched);
                if (!stretched)
                {
                    setChangedDimension(true);
                }
                stretched = true;
            }
        }
        public override void calculateBaseline()
        {
            Contenu arrayPanels = getContenu();
            Panel pBase = (Panel)arrayPanels.getPanelChildren().get(0);

            // Left unset when the base has no baseline. Otherwise it is the base's own baseline
            // offset by the base's y position.
            if (pBase.getBaseline() != RendererManager.NOT_SET_VALUE)
            {
                arrayPanels.setBaseline(pBase.getY() + pBase.getBaseline());
            }
        }
        public override void calculateAxisLine()
        {
            base.calculateAxisLine();

            Contenu arrayPanels = getContenu();
            Panel pBase = (Panel)arrayPanels.getPanelChildren().get(0);

            if (pBase.getAxis() != RendererManager.NOT_SET_VALUE)
            {
                arrayPanels.setAxis(pBase.getY() + pBase.getAxis());
            }
        }
        /// <summary>
        /// Uses the baseline when it is set, and the full content height otherwise.
        /// </summary>
        public override void calculateSuperscriptLine()
        {
            Contenu arrayPanels = getContenu();
            if (arrayPanels.getBaseline() != RendererManager.NOT_SET_VALUE)
            {
                arrayPanels.setSuperscriptline(arrayPanels.getBaseline());
            }
            else
            {
                arrayPanels.setSuperscriptline(arrayPanels.getContenuHeight());
            }
        }
        public override bool isVerticalStretchy()
        {
            Contenu arrayPanels = getContenu();
            Panel pBase = (Panel)arrayPanels.getPanelChildren().get(0);

            return pBase.isVerticalStretchy();
        }
        /// <summary>
        /// The base gets the target height minus the height the scripts take. Example: target 50,
        /// content height 30 and base height 20 give a difference of 10, so the base is asked for
        /// 40.
        /// </summary>
        public override void stretchContentVertical(int maxHeight)
        {
            Contenu arrayPanels = getContenu();
            Panel pBase = (Panel)arrayPanels.getPanelChildren().get(0);

            int diffDimension = arrayPanels.getContenuHeight() - pBase.getHeight();
            pBase.stretchContentVertical(maxHeight - diffDimension);

            setChangedDimension(true);
        }
    }
}
