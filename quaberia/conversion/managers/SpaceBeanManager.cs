/*
 * Handles space elements in three conversions. LaTeX output produces text only for line-break
 * spaces and OMML output produces nothing. The MathML step renames certain nodes to mspace and
 * gives them a width or linebreak attribute.
 */
using System;
namespace quaberia.conversion.managers
{
	using quaberia.common.mathml.beans;
	using quaberia.implspec;
	using quaberia.conversion.tolatex;
	using quaberia.conversion.omml;
	
	public class SpaceBeanManager
	{
		
		public static System.String processToLatex(MathMLBean bean, LatexDefaultStyle lStyle)
		{
			// The cast requires a SpaceBean, and any other bean throws InvalidCastException.
			SpaceBean space = (SpaceBean) bean;
			if (space.isLineBreak())
			{
				return " \\ ";
			}
			else
			{
				return "";
			}
		}
		
		public static System.String processToOmml(MathMLBean bean, int level, ParentToChildrenInfo info)
		{
			return "";
		}
		
		public static bool processToMathML(XML node)
		{
			if (node.name() == null)
				return false;
			// These are prefix matches, so any name beginning with 'space!' or 'space,' is
			// rewritten, while 'newline' must match exactly.
			if (StringEx.JavaIndexOf(node.name(), "space!") == 0)
			{
				node.setName("mspace");
				XMLUtils.xmlSetAttribute(node, "width", "negativethinmathspace");
			}
			else if (StringEx.JavaIndexOf(node.name(), "space,") == 0)
			{
				node.setName("mspace");
				XMLUtils.xmlSetAttribute(node, "width", "thinmathspace");
			}
			else if (node.name().Equals("newline"))
			{
				node.setName("mspace");
				XMLUtils.xmlSetAttribute(node, "linebreak", "newline");
			}
			
			// False is returned in every branch, whether or not the node was rewritten.
			return false;
		}
	}
}
