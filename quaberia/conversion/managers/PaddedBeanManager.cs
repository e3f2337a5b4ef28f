/*
 * Padded beans produce no output in either target. Both conversions return an empty string
 * whatever their arguments, so these methods emit nothing from inside the padded bean.
 */
using System;
using quaberia.conversion.tolatex;
using quaberia.conversion.tomathml;
using quaberia.conversion.omml;
using quaberia.common.mathml.beans;
using quaberia.implspec;
using quaberia.common.util;

namespace quaberia.conversion.managers
{
	public class PaddedBeanManager 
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
