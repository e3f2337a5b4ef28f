/*
 * Writes an n-ary operator node as OMML markup: an nary element holding a naryPr block, followed
 * by sub, sup and e elements whose content comes from ConvertFromMathMLtoOMML.processBeans. Each
 * nesting step is indented one more tab through addTabs(level). After the markup is built, the
 * caller's info object is marked as no longer inside a parent row. LaTeX output for this bean is
 * always an empty string.
 */
using System;
using quaberia.common.dict;
using quaberia.common.mathml.beans;
using quaberia.conversion.tolatex;
using quaberia.conversion.omml;
using ConvertFromMathMLtoOMML = quaberia.conversion.omml.ConvertFromMathMLtoOMML;
using java.util;

namespace quaberia.conversion.managers
{
	public class NaryBeanManager : BaseManager
	{
	    public static String processToLatex(MathMLBean bean, LatexDefaultStyle lStyle) 
	    {
	        return "";
	    }

	    public static String processToOmml(NaryBean bean, int level, ParentToChildrenInfo info) 
	    {
	        String ns = info.getNamespace();
	        StringBuffer bf = new StringBuffer("");
	
	        bf.append(addTabs(level) + "<" + ns + "nary>\n");
	        bf.append(addTabs(level + 1) + "<" + ns + "naryPr>\n");
	        
			// The chr element is written only for operator characters other than the integral
			// sign.
			if(!"∫".Equals(bean.getChr()))
			{
				bf.append(addTabs(level + 2) + "<" + ns + "chr m:val=\"" + bean.getChr() + "\"/>\n");
			}
			                
	        // limLoc is written with whatever getLimLoc returns, with no check on the value.
	        bf.append(addTabs(level + 2) + "<" + ns + "limLoc m:val=\"" + bean.getLimLoc() + "\"/>\n");
	        if(bean.isSupHide())
	            bf.append(addTabs(level + 2) + "<" + ns + "supHide m:val=\"on\"/>\n");

	        if(bean.isSubHide())
	            bf.append(addTabs(level + 2) + "<" + ns + "subHide m:val=\"on\"/>\n");
	            
	        bf.append(addTabs(level + 2) + "<" + ns + "ctrlPr>\n");
	            
	        bf.append(addTabs(level + 2) + "</" + ns + "ctrlPr>\n");

	        bf.append(addTabs(level + 1) + "</" + ns + "naryPr>\n");
	        // When the subscript is hidden, an empty sub element replaces the converted content of
	        // bean.getSub(). The sup branch below follows the same rule with isSupHide.
	        if(bean.isSubHide())
	            bf.append(addTabs(level + 1) + "<" + ns + "sub/>\n");
	        else
	        {
	            bf.append(addTabs(level + 1) + "<" + ns + "sub>\n");
	            bf.append(ConvertFromMathMLtoOMML.processBeans((MathMLBean)bean.getSub(), level + 2, copyInfoRTag(info)));
	            bf.append(addTabs(level + 1) + "</" + ns + "sub>\n");
	        }
	
	        if(bean.isSupHide())
	            bf.append(addTabs(level + 1) + "<" + ns + "sup/>\n");
	        else
	        {
	            bf.append(addTabs(level + 1) + "<" + ns + "sup>\n");
	            bf.append(ConvertFromMathMLtoOMML.processBeans((MathMLBean)bean.getSup(), level + 2, copyInfoRTag(info)));
	            bf.append(addTabs(level + 1) + "</" + ns + "sup>\n");
	        }
	
	        bf.append(addTabs(level + 1) + "<" + ns + "e>\n");
	        // The body is converted with copyInfoRTagAndRow, while the limits use copyInfoRTag.
	        // Only the body therefore gets the row-related variant of info.
	        bf.append(ConvertFromMathMLtoOMML.processBeans((MathMLBean)bean.getE(), level + 2, copyInfoRTagAndRow(info)));
	
	        bf.append(addTabs(level + 1) + "</" + ns + "e>\n");
	        bf.append(addTabs(level) + "</" + ns + "nary>\n");

	        // This runs after all three child conversions, so it affects only the caller's info
	        // from this point on.
	        info.setParentMrow(false);

	        return bf.toString();
	    }
	}
}
