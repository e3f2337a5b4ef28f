/*
 * LaTeX conversion is handed to TBeanManager.processToLatex unchanged. OMML conversion yields an
 * empty string, so this bean adds nothing to OMML output.
 */
using System;
using quaberia.common.mathml.beans;
using quaberia.conversion.tolatex;
using quaberia.conversion.omml;
using java.util;

namespace quaberia.conversion.managers
{
	public class SBeanManager
	{
		public static String processToLatex(MathMLBean bean, LatexDefaultStyle lStyle) 
		{
	    	return TBeanManager.processToLatex(bean, lStyle);
	    }
	
	    
	    public static String processToOmml(MathMLBean bean, int level, ParentToChildrenInfo info) 
	    {
	        return "";
	    }
	}
}
