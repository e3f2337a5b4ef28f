/*
 * Lays out a base panel with a subscript to its side. positionChildren sets the horizontal order
 * by direction and pulls the subscript inward for integral or italic bases. postionPanels then
 * sets the subscript's vertical offset from the base. The baseline, axis line and vertical
 * stretching all follow the first child, the base. The container must hold the base at index 0 and
 * the subscript at index 1.
 */
using System;
using quaberia.common.dict;
using quaberia.common.mathml.beans;

namespace quaberia.renderer.panels
{
    public class SubPanel:Panel
    {

        public SubPanel(MathMLBean _bean, Panel _parent)
            : base(_bean, _parent)
        {

        }

        public override void positionChildren()
        {
            SubBean bean = (SubBean)getBean();
            Contenu container = getContenu();
            String subscriptPostion = bean.getSubscriptPostion();
            String subscriptshift = bean.getSubscriptshift();

            // Children are read by index, so a container with fewer than two panel children fails
            // here.
            Panel _base = (Panel)container.getPanelChildren().get(0);
            Panel sub = (Panel)container.getPanelChildren().get(1);
            _base.setY(0);
            sub.setY(0);

            bool integral = Panel.findIsIntegrale(_base.getBean());
            if (!"rtl".Equals(getDir()))
            {
                _base.setX(0);
                // Left-to-right: the subscript starts at the base's right edge. For example, a
                // base 20 wide and 40 high puts the subscript at 20, or at 20 - 10 = 10 when the
                // base is integral.
                sub.setX(_base.getWidth());

                if (integral)
                {
                    sub.setX(sub.getX() - (int)(_base.getHeight() * 0.25));
                }
            }
            else
            {
                int X = 0;
                if (integral)
                {
                    X = (int)(_base.getHeight() * 0.25);
                }
                // Right-to-left: the subscript goes first and the base follows it, overlapping by
                // X. With X = 10 and a subscript 30 wide, the base sits at 20. A subscript only 8
                // wide gives 8 - 10 ≤ 0, so the base stays at 0 and the subscript moves to 2.
                if (sub.getWidth() - X > 0)
                {
                    sub.setX(0);
                    _base.setX(sub.getWidth() - X);
                }
                else
                {
                    _base.setX(0);
                    sub.setX(X - sub.getWidth());
                }

            }


            bool italic = findIsItalic(_base.getBean());
            if (italic)
            {
                // This tests for exactly "ltr". Any other non-rtl value gets the left-to-right
                // placement above, but not this italic pull.
                if ("ltr".Equals(getDir()))
                {
                    sub.setX(sub.getX() - (int)(_base.getHeight() * 0.2));
                }
            }


            postionPanels(_base, sub, subscriptshift, subscriptPostion);

        }






        public override void calculateBaseline()
        {
            Contenu contenu = getContenu();
            Panel firstPanel = (Panel)contenu.getPanelChildren().get(0);
            // If the base has no baseline, the container's baseline is left as it is, and only the
            // superscript line is set, to the full content height.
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

        public override void calculateAxisLine()
        {
            // The inherited axis is computed first, then replaced by the base child's axis
            // whenever the base has one.
            base.calculateAxisLine();
            Contenu contenu = getContenu();
            Panel firstPanel = (Panel)contenu.getPanelChildren().get(0);
            if (firstPanel.getAxis() != RendererManager.NOT_SET_VALUE)
            {
                contenu.setAxis(firstPanel.getY() + firstPanel.getAxis());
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







      
        /// <summary>
        /// Sets only the subscript's Y and leaves both X values alone. The subscript's axis is
        /// aligned to the base's baseline, or to the base's bottom edge if there is no baseline. It
        /// is then moved by the shift and, for non-integral bases, by a quarter of the position
        /// length.
        /// </summary>
        public static void postionPanels(Panel _base, Panel sub, String subscriptshift, String subscriptPostion)
        {
            bool integral = Panel.findIsIntegrale(_base.getBean());
            int position = 0;
            if (!integral)
            {
                // The position length is measured against the subscript's height and scaled by
                // 0.25. Integral bases skip this step, so their position stays 0.
                position = (int)(LengthUtil.getLength(subscriptPostion, sub.getHeight()) * 0.25);
            }
            int shiftD = 0;
            if (subscriptshift != null)
            {
                // The shift is measured against the subscript's math size. A null shift leaves it
                // at 0.
                shiftD = (int)LengthUtil.getLength(subscriptshift, sub.getBean().getStyle().getMathsize());
            }

            if (_base.getBaseline() != RendererManager.NOT_SET_VALUE)
            {
                // Example: base Y 0, baseline 30, subscript axis 8 and no shift give Y = 22. A
                // position of 4 then brings it to 18.
                sub.setY(_base.getY() + _base.getBaseline() - sub.getAxis() + shiftD);
            }
            else
            {
                sub.setY(_base.getY() + _base.getHeight() - sub.getAxis() + shiftD);
            }
            if (!integral)
            {
                sub.setY(sub.getY() - position);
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
            firstPanel.stretchContentVertical(maxHeight);

        }


    }
}
