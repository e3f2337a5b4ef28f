/*
 * Converts an under-script bean to LaTeX and maps LaTeX-derived XML nodes back to MathML.
 * processToLatex renders the base and the script, then picks a brace, bracket or underline command
 * from the script text, falling back to base_script. processToMathML recognises three node names
 * and rewrites each one through changeNode.
 */
using System;
using quaberia.common.mathml.beans;
using quaberia.conversion.tolatex;
using quaberia.common.dict;
using quaberia.common.util;
using java.util;
using quaberia.conversion.omml;
using quaberia.implspec;

namespace quaberia.conversion.managers
{
	public class UnderBeanManager {
		public static String processToLatex(UnderBean bean, LatexDefaultStyle lStyle){
			String motif = LatexDispatch.process(bean.getBase(), lStyle);
			motif = StringUtil.trim(motif);
			motif = LatexDispatch.verifyLimits(motif, bean.getBase(), true);
			
			String subscript = LatexDispatch.process(bean.getSub(), lStyle);
			subscript = StringUtil.trim(subscript);
			
			// For a brace or bracket script, the script text itself is dropped and only the base
			// goes inside the command.
			if ( DictionaryLatex.isBrace(subscript) ){
					return " \\underbrace{"+motif+"}";
			}
			
			if ( DictionaryLatex.isBracket(subscript) ){				
				return " \\underbracket{"+motif+"}";
			}
		
			if ( "\\oline".Equals(subscript) || "\\macr".Equals(subscript) || "_".Equals(subscript) ){
				return "\\underline{"+motif+"}";
			}
		
			motif = LatexDispatch.needParathesis(motif, bean.getBase() );
			subscript = LatexDispatch.needParathesis(subscript, bean.getSub() );
			
			return " " + motif+"_"+subscript + " ";
		}
		
		public static String processToOmml(MathMLBean bean, int level, ParentToChildrenInfo info){
			return "";
		}
		
		public static bool processToMathML(XML node){
			if ( "underbrace".Equals(node.name()) ){
				changeNode(node, "&UnderBrace;");
				return true;
			}
			if ( "underbracket".Equals(node.name()) ){
				changeNode(node, "&UnderBracket;");
				return true;
			}
			if ( "underline".Equals(node.name()) ){
				changeNode(node, "&lowbar;");
				return true;
			}
			return false;
		}
		
    /// <summary>
    /// Wraps the node in a new munder. The munder is inserted right after the node, the node is
    /// removed from its parent, renamed to null and appended as the first child, and then an accent
    /// mo holding the given entity text becomes the second child.
    /// </summary>
    private static void changeNode(XML node, String text) {
	    XML munder = new XML();
	    munder.setName("munder");
      node.parent().insertChildAfter(node, munder);
	    XMLUtils.xmlDeleteChild(node.parent(), node.childIndex());
	    node.setName(null);
	    munder.appendChild(node);

	    XML mo = new XML();
	    mo.setName("mo");
	    XMLUtils.xmlSetAttribute(mo, "accent", "true");
	    XMLUtils.xmlSetText(mo, text);
	    munder.appendChild(mo);
    }
	}
}
