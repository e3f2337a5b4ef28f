/*
 * Provides static token-bean entry points for LaTeX and OMML output. Both ignore their arguments
 * and return an empty string.
 */
using TEX = quaberia.conversion.tolatex;
using MM = quaberia.conversion.tomathml;
using OM = quaberia.conversion.omml;
using quaberia.implspec;
using quaberia.common.mathml.beans;

namespace quaberia.conversion.managers
{
    public class TokenBeanManager
    {
        public static string processToLatex(MathMLBean bean, TEX.LatexDefaultStyle lStyle)
        {
            return "";
        }

        public static string processToOmml(MathMLBean bean, int level, OM.ParentToChildrenInfo info)
        {
            return "";
        }
    }
}
