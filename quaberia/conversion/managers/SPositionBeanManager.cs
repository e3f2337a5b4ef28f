/*
 * Converts a position bean to LaTeX and to OMML; both methods return an empty string whatever
 * bean, level or info is passed.
 */
using quaberia.conversion.managers;
using quaberia.common.mathml.beans;
using quaberia.conversion.tolatex;

namespace quaberia.conversion.managers
{
    public class SPositionBeanManager
    {
        public static string processToLatex(MathMLBean bean, LatexDefaultStyle lStyle)
        {
            return "";
        }

        public static string processToOmml(MathMLBean bean, int level, quaberia.conversion.omml.ParentToChildrenInfo info)
        {
            return "";
        }
    }
}
