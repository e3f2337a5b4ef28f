/*
 * Converts an operator bean. LaTeX output is the dispatched text padded with one space on each
 * side, and OMML output is produced by displayText from the bean's text at the given level.
 */
using System;
using quaberia.common.mathml.beans;
using quaberia.conversion.tolatex;
using quaberia.conversion.omml;
using java.util;

namespace quaberia.conversion.managers
{
	public class OBeanManager : BaseManager
	{
       public static String processToLatex(OBean bean, LatexDefaultStyle lStyle) 
       {
           return (" " + LatexDispatch.getText(bean) + " ");
       }

       public static String processToOmml(OBean bean, int level, ParentToChildrenInfo info) 
       {
           return displayText(bean.getText(), level, info);
       }
    }
}
