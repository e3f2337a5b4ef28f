/*
 * Conversion hooks for the carry bean. Both the LaTeX and the OMML paths return an empty string,
 * so the bean adds no text to either format.
 */
using System;
using quaberia.common.mathml.beans;
using quaberia.conversion.tolatex;
using quaberia.conversion.omml;

namespace quaberia.conversion.managers
{
    public class SCarryBeanManager {

        public static String processToLatex(MathMLBean bean, LatexDefaultStyle lStyle)
        {
            return "";
        }

        public static String processToOmml(MathMLBean bean, int level, ParentToChildrenInfo info)
        {
            return "";
        }
    }
}
