/*
 * Converts a SubSupBean, a base with both scripts, into LaTeX and OMML text. It also rewrites XML
 * by grouping a base element and its following sub and sup siblings into one msubsup node. The
 * LaTeX and OMML paths handle the base first and then the scripts, recursing through their
 * dispatchers for each child. The XML path edits the node's children in place and restarts its
 * scan after each change.
 */
using System;
using java.util;
using quaberia.implspec;
using quaberia.common.mathml.beans;
using quaberia.conversion.tolatex;
using quaberia.conversion.omml;
using quaberia.common.util;



namespace quaberia.conversion.managers 
{
    public class SubSupBeanManager : BaseManager
    {


/*************************** To Latex *************************/


public static String processToLatex(SubSupBean bean, LatexDefaultStyle lStyle) {
		String @base = LatexDispatch.process(bean.getBase(), lStyle);
		@base = StringUtil.trim(@base);
		@base = LatexDispatch.verifyLimits(@base, bean.getBase(), false);
		@base = LatexDispatch.needParathesis(@base, bean.getBase());
		String exp = LatexDispatch.process(bean.getExp(), lStyle);
		exp = StringUtil.trim(exp);
		exp = LatexDispatch.needParathesis(exp, bean.getExp());
		String sub = LatexDispatch.process(bean.getSub(), lStyle);
		sub = StringUtil.trim(sub);
		sub = LatexDispatch.needParathesis(sub, bean.getSub());
		// An empty base becomes an empty group so the scripts still have something to attach to;
		// for example, base '', exp '2' and sub 'i' give '{}^2_i '.
		if (@base.Equals("")) {
			return "{}^" + exp + "_" + sub + " ";
		}
		// An empty superscript is left out instead of being written as an empty group; for
		// example, 'x', '' and 'i' give ' x_i '.
		if (exp.Equals("")) {
			return " " + @base + "_" + sub + " ";
		}
		if (sub.Equals("")) {
			return " " + @base + "^" + exp + " ";
		}
		// The superscript is written before the subscript, so 'x', '2' and 'i' give ' x^2_i '.
		return " " + @base + "^" + exp + "_" + sub + " ";
	}
    /*************************** To Omml *************************/

public static String processToOmml(SubSupBean bean, int level,
		ParentToChildrenInfo info) {
	StringBuffer sb = new StringBuffer("");
	sb.append(addTabs(level) + "<" + info.getNamespace() + "sSubSup>\n");
	sb.append(addTabs(level + 1) + "<" + info.getNamespace() + "e>\n");
	sb.append(ConvertFromMathMLtoOMML.processBeans(bean.getBase(), level + 2,
			copyInfoRTagAndRow(info)));
	sb.append(addTabs(level + 1) + "</" + info.getNamespace() + "e>\n");
	sb.append(addTabs(level + 1) + "<" + info.getNamespace() + "sub>\n");
	sb.append(ConvertFromMathMLtoOMML.processBeans(bean.getSub(), level + 2,
			copyInfoRTagAndRow(info)));
	sb.append(addTabs(level + 1) + "</" + info.getNamespace() + "sub>\n");
	sb.append(addTabs(level + 1) + "<" + info.getNamespace() + "sup>\n");
	sb.append(ConvertFromMathMLtoOMML.processBeans(bean.getExp(), level + 2,
			copyInfoRTag(info)));
	sb.append(addTabs(level + 1) + "</" + info.getNamespace() + "sup>\n");
	sb.append(addTabs(level) + "</" + info.getNamespace() + "sSubSup>\n");
	// Clears the parent-row flag on the shared info after the whole element is written, so
	// anything the caller writes next with the same info sees it cleared.
	info.setParentMrow(false);
	return sb.toString();
}
    /*************************** To MathML *************************/

    public static bool processToMathML(XML node)
    {

        // A node already named msubsup is left alone, and the method returns false on every path.
        if ("msubsup".Equals(node.name())) return false;

        XML[] children = node.children();
        for (int i = 0; i < children.Length; i++)
        {
            XML child = children[i];
            if (child.name() == null)
            {
                continue;
            }
            if ("base".Equals(child.name()))
            {
                // && binds tighter than ||, so this accepts a base followed by sub then sup, or by
                // sup then sub.
                if (testNextNode(children, i + 1, "sub")
                    && testNextNode(children, i + 2, "sup")
                    || testNextNode(children, i + 1, "sup")
                    && testNextNode(children, i + 2, "sub"))
                {
                    XML newNode = new XML();
                    newNode.setName("msubsup");
                    XML baseNode = children[i];
                    addAttributesFrom(child, baseNode);
                    XML sub = null;
                    XML sup = null;
                    if (testNextNode(children, i + 1, "sub"))
                    {
                        sub = children[i + 1];
                    
                        sup = children[i + 2];
                    } else
                    {
                        sup = children[i + 1];
                    
                        sub = children[i + 2];
                    }
                    // The new node is inserted after the third sibling first. Deleting index i
                    // three times then removes the base and both scripts, because each deletion
                    // shifts the next one into position i, which leaves the msubsup where the base
                    // was.
                    node.insertChildAfter(children[i+2], newNode);
                    XMLUtils.xmlDeleteChild(node, i);
                    XMLUtils.xmlDeleteChild(node, i);
                    XMLUtils.xmlDeleteChild(node, i);
                    newNode.appendChild(baseNode);
                    newNode.appendChild(sub);
                    newNode.appendChild(sup);
                    processBaseLimits(newNode);
                    // The child list has changed, so it is read again and i is set to -1, which
                    // makes the loop start again at index 0.
                    children = node.children();
                    i = -1;
                }
            }
        }
        return false;
    }
  

    }
}
