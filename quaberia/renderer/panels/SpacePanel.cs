/*
 * Sizes a space element from its bean's width, height and depth strings, treating any null value
 * as "0" and converting each through LengthUtil against the style's mathsize. Width becomes the
 * content width, height plus depth becomes the content height, and the baseline comes from height
 * alone.
 */
using System;
using quaberia.common.mathml;
using quaberia.common.mathml.beans;
using quaberia.common.dict;

namespace quaberia.renderer.panels
{
    public class SpacePanel : Panel
    {
        public SpacePanel(MathMLBean _bean, Panel _parent)
            : base(_bean, _parent)
        {
        }

        public override void calculateWidth()
        {
            SpaceBean bean = (SpaceBean)getBean();
            Contenu contenu = getContenu();

            String width = "0";
            if (bean.getWidth() != null)
            {
                width = bean.getWidth();
            }

            // The (int) cast truncates the converted length toward zero.
            contenu.setContenuWidth((int)LengthUtil.getLength(width, bean.getStyle().getMathsize()));
        }

        public override void calculateHeight()
        {
            SpaceBean bean = (SpaceBean)getBean();
            Contenu contenu = getContenu();

            String height = "0";
            if (bean.getHeight() != null)
            {
                height = bean.getHeight();
            }

            int contenuHeight = (int)LengthUtil.getLength(height, bean.getStyle().getMathsize());
            String depth = "0";
            if (bean.getDepth() != null)
            {
                depth = bean.getDepth();
            }

            int contenuDepth = (int)LengthUtil.getLength(depth, bean.getStyle().getMathsize());
            // Height and depth are truncated separately before summing, so 12.7 and 4.6 give 12 +
            // 4 = 16 rather than 17.
            contenu.setContenuHeight(contenuHeight + contenuDepth);
        }

        public override void calculateBaseline()
        {
            SpaceBean bean = (SpaceBean)getBean();
            Contenu contenu = getContenu();

            String height = "0";
            if (bean.getHeight() != null)
            {
                height = bean.getHeight();
            }

            int contenuBaseline = (int)LengthUtil.getLength(height, bean.getStyle().getMathsize());
            // Depth is left out here, so with height 12 and depth 4 the baseline is 12 within a
            // content height of 16.
            contenu.setBaseline(contenuBaseline);
        }
    }
}
