/*
 * Conversion hooks for one bean kind; both return an empty string whatever bean, style, level or
 * info they get.
 */
using System;
using quaberia.common.mathml.beans;
using quaberia.common.util;
using quaberia.conversion.omml;
using quaberia.conversion.tolatex;

namespace quaberia.conversion.managers{
	public class SLineBeanManager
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
