/*
 * Lays out a base with both a subscript and a superscript. Index 0 is the base, 1 the subscript
 * and 2 the superscript. Both scripts share one horizontal column beside the base, with an inward
 * pull for integral or italic bases. Each script's Y comes from the shared postionPanels helpers.
 * If the superscript's bottom passes below the subscript's top, the overlap is split between them.
 * The baseline, axis line and stretching follow the base child.
 */
using System;
using quaberia.common.dict;
using quaberia.common.mathml.beans;

namespace quaberia.renderer.panels
{
    public class SubSupPanel:Panel
    {
        public SubSupPanel(MathMLBean _bean, Panel _parent)
            : base(_bean, _parent)
        {

        }


        public override void positionChildren()
        {
            SubSupBean bean = (SubSupBean)getBean();
            Contenu container = getContenu();
            String superscriptPositon = bean.getSuperscriptPostion();
            String superscriptshift = bean.getSuperscriptshift();
            String subscriptPostion = bean.getSubscriptPostion();
            String subscriptshift = bean.getSubscriptshift();


            Panel _base = (Panel)container.getPanelChildren().get(0);
            Panel su = (Panel)container.getPanelChildren().get(1);
            Panel sup = (Panel)container.getPanelChildren().get(2);
            bool integral = Panel.findIsIntegrale(_base.getBean());

            _base.setY(0);
            sup.setY(0);
            su.setY(0);


            if (!"rtl".Equals(getDir()))
            {

                _base.setX(0);
                // Left-to-right: both scripts start at the base's right edge. Only the subscript
                // is pulled inward under an integral base.
                su.setX(_base.getWidth());
                sup.setX(_base.getWidth());

                if (integral)
                {
                    su.setX(su.getX() - (int)(_base.getHeight() * 0.25));
                }
            }
            else
            {
                int X = 0;
                if (integral)
                {
                    X = (int)(_base.getHeight() * 0.25);
                }
                // The column width w is the larger of the subscript width less X and the
                // superscript width. For example, with X = 10, a subscript 30 wide and a
                // superscript 15 wide, w = 20. The subscript then goes to 0, the superscript to 5,
                // and the base to 20.
                int w = su.getWidth() - X;
                if (sup.getWidth() > w)
                {
                    w = sup.getWidth();
                }


                su.setX(w - su.getWidth() + X);
                sup.setX(w - sup.getWidth());
                _base.setX(w);

            }


            bool italic = findIsItalic(_base.getBean());
            if (italic)
            {
                // Any direction other than "rtl" takes the else branch, unlike the exact "ltr"
                // test in SubPanel.
                if ("rtl".Equals(getDir()))
                {
                    sup.setX(sup.getX() + (int)(_base.getHeight() * 0.15));
                }
                else
                {
                    su.setX(su.getX() - (int)(_base.getHeight() * 0.2));
                }
            }

            //y
            SupPanel.postionPanels(_base, sup, superscriptshift, superscriptPositon);
            SubPanel.postionPanels(_base, su, subscriptshift, subscriptPostion);

            // This tests whether the superscript's bottom edge lies past the subscript's top edge.
            if (sup.getY() + sup.getHeight() > su.getY())
            {
                int shwitch = sup.getY() + sup.getHeight() - su.getY();
                // Each script moves by half the overlap. For example, a superscript at Y 0 and 20
                // high against a subscript at 14 gives an overlap of 6, moving the superscript to
                // -3 and the subscript to 17. Integer division drops the remainder, so an overlap
                // of 7 moves each by 3 and leaves 1.
                sup.setY(sup.getY() - shwitch / 2);
                su.setY(su.getY() + shwitch / 2);

                // The shift above can make the superscript's Y negative, and returnYToZero is
                // called right after it.
                container.returnYToZero();
            }

        }





        public override void calculateAxisLine()
        {
            base.calculateAxisLine();
            Contenu contenu = getContenu();
            Panel firstPanel = (Panel)contenu.getPanelChildren().get(0);
            // This runs after the inherited axis calculation, so the base child's axis takes
            // precedence when it is set.
            if (firstPanel.getAxis() != RendererManager.NOT_SET_VALUE)
            {
                contenu.setAxis(firstPanel.getY() + firstPanel.getAxis());
            }


        }

        public override void calculateBaseline()
        {
            Contenu contenu = getContenu();
            Panel firstPanel = (Panel)contenu.getPanelChildren().get(0);
            // With no baseline on the base, only the superscript line is set, to the content
            // height.
            if (firstPanel.getBaseline() != RendererManager.NOT_SET_VALUE)
            {
                contenu.setBaseline(firstPanel.getY() + firstPanel.getBaseline());
                contenu.setSuperscriptline(contenu.getBaseline());
            }
            else
            {
                contenu.setSuperscriptline(contenu.getContenuHeight());
            }
        }

        public override void calculateSuperscriptLine()
        {
            Contenu contenu = getContenu();
            if (contenu.getBaseline() != RendererManager.NOT_SET_VALUE)
            {
                contenu.setSuperscriptline(contenu.getBaseline());
            }
            else
            {
                contenu.setSuperscriptline(contenu.getContenuHeight());
            }
        }

        public override bool isVerticalStretchy()
        {
            Contenu cont = getContenu();
            Panel firstPanel = (Panel)cont.getPanelChildren().get(0);
            return firstPanel.isVerticalStretchy();
        }

        public override void stretchContentVertical(int maxHeight)
        {
            Contenu cont = getContenu();
            Panel firstPanel = (Panel)cont.getPanelChildren().get(0);
            // Stretching is passed to the base alone. The scripts keep their size.
            firstPanel.stretchContentVertical(maxHeight);

        }



    }
}
