/*
 * Converts a table row bean to LaTeX by sending each child cell through LatexDispatch. In the
 * plain form cells become '&'-separated columns; in math mode a numbered table keeps only the
 * first cell. OMML output is an empty string.
 */
using System;
using quaberia.common.mathml.beans;
using quaberia.common.util;
using quaberia.conversion.omml;
using quaberia.conversion.tolatex;

namespace quaberia.conversion.managers{
	
	public class TrBeanManager
	{
		public static String processToLatex(MathMLBean bean, LatexDefaultStyle lStyle)
		{
            java.util.StringBuffer res = new java.util.StringBuffer("");
            for (int i = 0; i < bean.getChildren().size(); i++)
            {
                MathMLBean _bean = (MathMLBean)bean.getChildren().get(i);
                String tmp = LatexDispatch.process(_bean, lStyle);

                // Each cell is padded with spaces and cells are joined by '& ', the LaTeX column
                // separator. Cells "a" and "b" give " a &  b ", which is trimmed to "a &  b".
                res.append(" " + tmp + " ");
                if (i < (bean.getChildren().size() - 1))
                {
                    res.append("& ");
                }
            }
            return StringUtil.trim(res.toString());
		}
		
		public static String processMathMode(MathMLBean bean, LatexDefaultStyle lStyle)
		{
			MathMLBean parent = (MathMLBean)bean.getParentBean();
			// The parent must be a TableBean; any other type makes the cast throw
			// InvalidCastException.
			TableBean tBean = (TableBean)parent;
			bool isNumbered = TableBeanManager.verifyIfNumbering(tBean);
			int length = bean.getChildren().size();
			// A numbered table keeps only the first cell, and this mode never emits '&'
			// separators.
			if(isNumbered)
				length = 1;
            java.util.StringBuffer res = new java.util.StringBuffer("");
            for (int i = 0; i < length; i++)
            {
                MathMLBean _bean = (MathMLBean)bean.getChildren().get(i);
                String tmp = LatexDispatch.process(_bean, lStyle);

                res.append(" " + tmp + " ");
            }
            return StringUtil.trim(res.toString());
		}
		
		public static String processToOmml(MathMLBean bean, int level, ParentToChildrenInfo info)
		{
			return "";
		}
	
	}
}
