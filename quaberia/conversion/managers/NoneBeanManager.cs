/*
 * Converts a none bean to nothing. Both the LaTeX and OMML paths return an empty string and ignore
 * the bean, style, level and info they are given.
 */
using System;
using quaberia.conversion.tolatex;
using quaberia.conversion.omml;
using quaberia.common.mathml.beans;
using quaberia.conversion.tomathml;
using quaberia.implspec;
using quaberia.common.util;

namespace quaberia.conversion.managers
{
	public class NoneBeanManager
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
