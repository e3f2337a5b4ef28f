/*
 * Builds LaTeX and OMML for a base that has optional pre-scripts and a list of superscript and
 * subscript pairs placed after it. processToLatex writes a \prescript call when pre-scripts exist,
 * then adds ^sup and _sub for each post pair. processToOmml writes an sPre element or the bare
 * base, then wraps everything written so far in a new sSubSup for each post pair.
 */
using System;
using quaberia.common;
using quaberia.common.mathml.beans;
using quaberia.common.util;
using quaberia.conversion.omml;
using quaberia.conversion.tolatex;
using quaberia.conversion.tomathml;
using quaberia.implspec;
using java.util;

namespace quaberia.conversion.managers
{
public class MultiBeanManager: BaseManager {
	
	/// <summary>
	/// Create String into latex using MultiBean
	///  \prescript{reSup}{reSub}{base}^{supList}_{subList}
	/// </summary>
	/// <param name="bean">InputBean</param>
	/// <param name="lStyle">LatexDefaultStyle</param>
	/// <returns>Process String into latex</returns>
	public static String processToLatex(MultiBean bean, LatexDefaultStyle lStyle) {
		// The base is converted first; needParathesis decides from the base bean whether its text
		// needs brackets.
		String baseStr = LatexDispatch.process((MathMLBean)bean.getBase(), lStyle);
		baseStr = StringUtil.trim(baseStr);
		
		baseStr = LatexDispatch.needParathesis(baseStr, (MathMLBean)bean.getBase());
		
		// The result always starts with a space; for example base x with one pair of superscript 2
		// and an empty subscript gives " x^2" when no brackets are added.
		StringBuffer str = new StringBuffer(" ");
		// Only index 0 of the pre-script lists is used, so getPreSub must also hold an entry
		// whenever getPreExp is non-empty.
		if (bean.getPreExp().size() > 0) {
			str.append("\\prescript");
			
			// The superscript is written before the subscript, then the base, matching
			// \prescript{sup}{sub}{base}.
			MathMLBean reSup = (MathMLBean)bean.getPreExp().get(0);
			String prescript1 = LatexDispatch.process(reSup, lStyle);
			prescript1 = StringUtil.trim(prescript1);
			prescript1 = LatexDispatch.addParanthesis(prescript1);
			str.append(prescript1);
			
			MathMLBean reSub = (MathMLBean)bean.getPreSub().get(0);
			String prescript2 = LatexDispatch.process(reSub, lStyle);
			prescript2 = StringUtil.trim(prescript2);
			prescript2 = LatexDispatch.addParanthesis(prescript2);
			str.append(prescript2);
			
			// With pre-scripts the base is always passed through addParanthesis as the third
			// argument, on top of any needParathesis change above.
			baseStr = LatexDispatch.addParanthesis(baseStr);
			str.append(baseStr);
		} else {
			str.append(baseStr);
		}
		// postSub is read at the same index as postExp, so it must be at least as long.
		for (int i = 0; i < bean.getPostExp().size(); i++) {
			MathMLBean exp = (MathMLBean)bean.getPostExp().get(i);
			MathMLBean sub = (MathMLBean)bean.getPostSub().get(i);
			String supStr = LatexDispatch.process(exp, lStyle);
			supStr = StringUtil.trim(supStr);
			
			supStr = LatexDispatch.needParathesis(supStr, exp);
			String subStr = LatexDispatch.process(sub, lStyle);
			subStr = StringUtil.trim(subStr);
			
			subStr = LatexDispatch.needParathesis(subStr, sub);
			
			// An empty side is left out; superscript "2" with an empty subscript adds only "^2".
			if (supStr.Length > 0) {
				str.append("^" + supStr);
			}
			if (subStr.Length > 0) {
				str.append("_" + subStr);
			}
			
		}
		return str.toString();
	}

	/// <summary>
	/// Create String into omml using MultiBean
	/// </summary>
	/// <param name="bean">MathBean</param>
	/// <param name="level">Integer</param>
	/// <param name="info">ParentToChildrenInfo</param>
	/// <returns>Process String into omml</returns>
	public static String processToOmml(MultiBean bean, int level, ParentToChildrenInfo info) {

		StringBuffer str = new StringBuffer("");
		if (bean.getPreExp().size() > 0) {
			// The sPre element carries an empty ctrlPr in its properties.
			str.append(addTabs(level) + "<" + info.getNamespace() + "sPre>\n");
			str.append(addTabs(level + 1) + "<" + info.getNamespace() + "sPrePr>\n");
			str.append(addTabs(level + 2) + "<" + info.getNamespace() + "ctrlPr>\n");
			str.append(addTabs(level + 2) + "</" + info.getNamespace() + "ctrlPr>\n");
			str.append(addTabs(level + 1) + "</" + info.getNamespace() + "sPrePr>\n");
			// preSub is read at index 0 whenever preExp is non-empty, so both lists must then hold an entry.
			MathMLBean reSub = (MathMLBean)bean.getPreSub().get(0);
			// The children follow the order sub, sup, e; the subscript and the base get one kind
			// of info copy and the superscript the other.
			str.append(addTabs(level + 1) + "<" + info.getNamespace() + "sub>\n");
			str.append(ConvertFromMathMLtoOMML.processBeans(reSub, level + 2,
					copyInfoRTagAndRow(info)));
			str.append(addTabs(level + 1) + "</" + info.getNamespace() + "sub>\n");
			
			MathMLBean reSup = (MathMLBean)bean.getPreExp().get(0);
			str.append(addTabs(level + 1) + "<" + info.getNamespace() + "sup>\n");
			str.append(ConvertFromMathMLtoOMML.processBeans(reSup, level + 2,
					copyInfoRTag(info)));
			str.append(addTabs(level + 1) + "</" + info.getNamespace() + "sup>\n");
			str.append(addTabs(level + 1) + "<" + info.getNamespace() + "e>\n");
			str.append(ConvertFromMathMLtoOMML.processBeans((MathMLBean)bean.getBase(), level + 2,
					copyInfoRTagAndRow(info)));
			str.append(addTabs(level + 1) + "</" + info.getNamespace() + "e>\n");
			str.append(addTabs(level) + "</" + info.getNamespace() + "sPre>\n");
		} else {
			// Without pre-scripts the base is written at the same level with no wrapper.
			str.append(ConvertFromMathMLtoOMML.processBeans((MathMLBean)bean.getBase(), level,
					copyInfoRTagAndRow(info)));
		}
		// Each pair wraps the whole output so far as the e of a new sSubSup; for two pairs (a, b)
		// then (c, d), the outer element holds c and d and its e holds the inner element for a and
		// b.
		for (int i = 0; i < bean.getPostExp().size(); i++) {
			MathMLBean exp = (MathMLBean)bean.getPostExp().get(i);
			MathMLBean sub = (MathMLBean)bean.getPostSub().get(i);
			StringBuffer post = new StringBuffer("");
			post.append(addTabs(level) + "<" + info.getNamespace() + "sSubSup>\n");
			post.append(addTabs(level + 1) + "<" + info.getNamespace() + "sSubSupPr>\n");
			post.append(addTabs(level + 2) + "<" + info.getNamespace() + "ctrlPr>\n");
			post.append(addTabs(level + 2) + "</" + info.getNamespace() + "ctrlPr>\n");
			post.append(addTabs(level + 1) + "</" + info.getNamespace() + "sSubSupPr>\n");
			post.append(addTabs(level + 1) + "<" + info.getNamespace() + "e>\n");
			// The inner text is copied as it is, so nested elements are not indented any further.
			post.append(str.toString());
			post.append(addTabs(level + 1) + "</" + info.getNamespace() + "e>\n");
			post.append(addTabs(level + 1) + "<" + info.getNamespace() + "sub>\n");
			post.append(ConvertFromMathMLtoOMML.processBeans(sub, level + 2,
					copyInfoRTagAndRow(info)));
			post.append(addTabs(level + 1) + "</" + info.getNamespace() + "sub>\n");
			post.append(addTabs(level + 1) + "<" + info.getNamespace() + "sup>\n");
			post.append(ConvertFromMathMLtoOMML.processBeans(exp, level + 2,
					copyInfoRTag(info)));
			post.append(addTabs(level + 1) + "</" + info.getNamespace() + "sup>\n");
			post.append(addTabs(level) + "</" + info.getNamespace() + "sSubSup>\n");
			str = post;
		}
		// This changes the caller's info after all output is built, so later users of the same
		// info see the flag cleared.
		info.setParentMrow(false);

		return (str.toString());
	}
}
}
