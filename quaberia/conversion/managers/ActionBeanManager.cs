/*
 * Gives the LaTeX and OMML conversion entry points for the bean passed in, and both return an
 * empty string whatever the bean, so it adds no text to either output.
 */
using System;

using quaberia.common.mathml.beans;
using quaberia.conversion.omml;
using quaberia.conversion.tolatex;
using quaberia.implspec;
using quaberia.common;

namespace quaberia.conversion.managers
{
    public class ActionBeanManager : BaseManager
    {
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
