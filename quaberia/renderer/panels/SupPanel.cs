/*
 * Lays out a base panel and a superscript panel side by side, then moves the base vertically so
 * that its superscript line lines up with the superscript's axis. Child 0 is always treated as the
 * base and child 1 as the superscript, so the content must hold at least two panels. The baseline,
 * axis and superscript-line calculations read the base's Y set during positioning, so they give
 * consistent results only after positionChildren has run. Vertical stretching is passed straight
 * to the base.
 */
using quaberia.common.mathml.beans;
using System;
using quaberia.common;
using quaberia.common.dict;

namespace quaberia.renderer.panels
{
    public class SupPanel : Panel
    {
        public SupPanel(MathMLBean _bean, Panel _parent)
            : base(_bean, _parent)
        {
        }

        public override void positionChildren()
        {
            SupBean bean = (SupBean)getBean();
            Contenu contenu = getContenu();

            String superscriptPostion = bean.getSuperscriptPostion();
            String superscriptshift = bean.getSuperscriptshift();

            Panel _base = (Panel)contenu.getPanelChildren().get(0);
            Panel sup = (Panel)contenu.getPanelChildren().get(1);
            _base.setY(0);
            sup.setY(0);
            // In right-to-left layout the superscript comes first and the base starts after the
            // superscript's width.
            if ("rtl".Equals(getDir()))
            {
                sup.setX(0);
                _base.setX(sup.getWidth());
            }
            else
            {
                _base.setX(0);
                sup.setX(_base.getWidth());
            }

            bool isItalic = findIsItalic(_base.getBean());
            // For a right-to-left italic base, the base moves left by 15% of its height, e.g.
            // height 40 gives 6.
            if (isItalic)
            {
                if ("rtl".Equals(getDir()))
                {
                    _base.setX(_base.getX() - (int)(_base.getHeight() * 0.15));
                }
            }

            // Both panels start at Y 0; only the base's Y changes here, so the superscript keeps Y
            // 0.
            postionPanels(_base, sup, superscriptshift, superscriptPostion);

        }

        public override void calculateAxisLine()
        {
            base.calculateAxisLine();
            Contenu contenu = getContenu();
            Panel _base = (Panel)contenu.getPanelChildren().get(0);
            // If the base has no axis, the axis set by the base-class call is kept.
            if (_base.getAxis() != RendererManager.NOT_SET_VALUE)
            {
                contenu.setAxis(_base.getY() + _base.getAxis());
            }
        }
        public override void calculateBaseline()
        {
            Contenu contenu = getContenu();
            Panel _base = (Panel)contenu.getPanelChildren().get(0);
            if (_base.getBaseline() != RendererManager.NOT_SET_VALUE)
            {
                contenu.setBaseline(_base.getY() + _base.getBaseline());
            }
            else
            {
                contenu.setBaseline(RendererManager.NOT_SET_VALUE);
            }
        }

        public override void calculateSuperscriptLine()
        {
            Contenu contenu = getContenu();
            if (contenu.getBaseline() != RendererManager.NOT_SET_VALUE)
            {
                Panel _base = (Panel)contenu.getPanelChildren().get(0);
                int _superscriptline = _base.getContenu().getSuperscriptline();
                Panel sup = (Panel)contenu.getPanelChildren().get(1);
                // An accent superscript keeps the base's own superscript line; otherwise, or when
                // the base has none, the line becomes the full content height.
                if (sup.getBean().isAccent() && _superscriptline != RendererManager.NOT_SET_VALUE)
                {
                    contenu.setSuperscriptline(_superscriptline);
                }
                else
                    contenu.setSuperscriptline(contenu.getContenuHeight());
            }
            else
            {
                contenu.setSuperscriptline(RendererManager.NOT_SET_VALUE);
            }
        }

        public static void postionPanels(Panel _base, Panel sup, String superscriptshift, String superscriptPostion)
        {

            bool isItalic = findIsIntegrale(_base.getBean());
            int shiftForItalic = 0;
            if (!isItalic)
            {
                // Unless the base is found to be an integral, the base is lowered by a further
                // quarter of the superscript position length, resolved against the superscript's
                // height.
                shiftForItalic = (int)(LengthUtil.getLength(superscriptPostion, sup.getHeight()) * 0.25);
            }

            int shift = 0;
            if (superscriptshift != null)
            {
                shift = (int)LengthUtil.getLength(superscriptshift, sup.getBean().getStyle().getMathsize());
            }

            int y = -_base.getSuperscriptline() + sup.getAxis() + shift - shiftForItalic;
            _base.setY(y);


        }

        public override bool isVerticalStretchy()
        {
            Contenu contenu = getContenu();
            Panel _base = (Panel)contenu.getPanelChildren().get(0);
            return _base.isVerticalStretchy();
        }

        public override void stretchContentVertical(int maxHeight)
        {
            Contenu contenu = getContenu();
            Panel _base = (Panel)contenu.getPanelChildren().get(0);
            _base.stretchContentVertical(maxHeight);
        }
    }
}
