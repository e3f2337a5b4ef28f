/*
 * Converts a number bean: the LaTeX comes from LatexDispatch.getText, and the OMML from the
 * inherited displayText with the bean's text, level and info.
 */
using quaberia.conversion.tolatex;
using quaberia.common.mathml.beans;
using quaberia.conversion.managers;

namespace quaberia.conversion.managers
{
    public class NBeanManager : BaseManager
    {

        /// <summary>
        /// The cast throws InvalidCastException when the bean is not an NBean.
        /// </summary>
        public static string processToLatex(MathMLBean bean, LatexDefaultStyle lStyle)
        {
            return LatexDispatch.getText((NBean) bean);
        }

        public static string processToOmml(NBean bean, int level, quaberia.conversion.omml.ParentToChildrenInfo info)
        {
            return displayText(bean.getText(), level, info);
        }
    }
}
