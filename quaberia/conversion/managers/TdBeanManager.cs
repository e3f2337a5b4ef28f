/*
 * Table cells convert to LaTeX exactly like rows by passing them to RowBeanManager. The OMML
 * conversion returns an empty string for any cell.
 */
using System;
using quaberia.common.mathml.beans;
using quaberia.conversion.tolatex;
using quaberia.common.util;
using quaberia.conversion.omml;

namespace quaberia.conversion.managers
{
	public class TdBeanManager 
    {
        public static String processToLatex(TdBean bean, LatexDefaultStyle lStyle) 
        {
		    return RowBeanManager.processToLatex(bean, lStyle);
        }

        public static String processToOmml(MathMLBean bean, int level, ParentToChildrenInfo info) 
        {
            return "";
        }
	}
}
