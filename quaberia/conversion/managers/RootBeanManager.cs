/*
 * Converts a root bean to other formats. For LaTeX it emits \sqrt with the trimmed index in
 * brackets and the base in braces. For OMML it emits a rad element whose deg and e parts are
 * filled by recursive bean processing. For MathML it rewrites an mroot XML node in place.
 */
using System;
using quaberia.common.mathml.beans;
using quaberia.conversion.omml;

namespace quaberia.conversion.managers
{

	/// <summary>
	/// Class which manages the 'root' bean. Provided methods are :
	/// 1) Latex conversion
	/// 2) MathML conversion
	/// 3) Omml conversion
	/// </summary>
	public class RootBeanManager:BaseManager
	{
		public static System.String processToLatex(RootBean bean, quaberia.conversion.tolatex.LatexDefaultStyle lStyle)
		{
			// The index is trimmed so that whitespace around its own conversion does not end up
			// inside the brackets, while the base text is used as returned.
			System.String indexLatex = quaberia.conversion.tolatex.LatexDispatch.process((MathMLBean)bean.getIndex(), lStyle);
			indexLatex = quaberia.common.util.StringUtil.trim(indexLatex);
			return "\\sqrt" + "[" + indexLatex + "]" + "{" + quaberia.conversion.tolatex.LatexDispatch.process((MathMLBean)bean.getBase(), lStyle) + "}";
		}

		public static System.String processToOmml(RootBean bean, int level, ParentToChildrenInfo info)
		{
			java.util.StringBuffer res = new java.util.StringBuffer("");
			// Every tag is indented by level, with properties and parts one level deeper and their
			// contents two levels deeper. The ctrlPr element is opened and closed with nothing
			// inside.
			res.append(addTabs(level) + "<" + info.getNamespace() + "rad>\n");
			res.append(addTabs(level + 1) + "<" + info.getNamespace() + "radPr>\n");
			res.append(addTabs(level + 2) + "<" + info.getNamespace() + "ctrlPr>\n");
			res.append(addTabs(level + 2) + "</" + info.getNamespace() + "ctrlPr>\n");
			res.append(addTabs(level + 1) + "</" + info.getNamespace() + "radPr>\n");
			res.append(addTabs(level + 1) + "<" + info.getNamespace() + "deg>\n");
			// The index and the base each get their own copy of info from copyInfoRTagAndRow, so
			// settings made while converting one part are not seen by the other.
			res.append(ConvertFromMathMLtoOMML.processBeans((MathMLBean)bean.getIndex(), level + 2, copyInfoRTagAndRow(info)));
			res.append(addTabs(level + 1) + "</" + info.getNamespace() + "deg>\n");
			res.append(addTabs(level + 1) + "<" + info.getNamespace() + "e>\n");
			res.append(ConvertFromMathMLtoOMML.processBeans((MathMLBean)bean.getBase(), level + 2, copyInfoRTagAndRow(info)));
			res.append(addTabs(level + 1) + "</" + info.getNamespace() + "e>\n");
			res.append(addTabs(level) + "</" + info.getNamespace() + "rad>\n");
			// Clears the parent-mrow flag on the caller's info after the output is built, so any
			// later use of that same info object sees it as false.
			info.setParentMrow(false);
			return res.toString();
		}

		public static bool processToMathML(quaberia.implspec.XML node)
		{
			// Only mroot nodes are changed, and they must have exactly two children. The first
			// child is deleted and appended at the end, so children [a, b] become [b, a], and then
			// both get their node type set. The method returns false in every case.
			if ("mroot".Equals(node.name()))
			{
				quaberia.implspec.XML[] children = node.children();
				if (children.Length != 2)
					throw new System.Exception("root must have 2 params");
				quaberia.implspec.XML child1 = children[0];
				quaberia.implspec.XML child2 = children[1];
				quaberia.implspec.XMLUtils.xmlDeleteChild(node, 0);
				node.appendChild(child1);
				setNodeType(child1);
				setNodeType(child2);
			}
			return false;
		}
	}
}
