/*
 * Converts a tree of MathML beans into a LaTeX string, along with helper routines the per-element
 * managers use for token text, bracing, limits and whitespace cleanup. process first turns a
 * mathvariant font family, bold-italic or a color on the bean into a LaTeX wrapper. It does this
 * by changing the bean's style and calling itself on the same bean, so each wrapper is emitted
 * once. Once no wrapper applies, it hands the bean to the manager for its concrete type. The
 * static char2M and char2L tables are filled in the static constructor and read by
 * replaceOnlyForMath.
 */
using System;

using quaberia.common;
using quaberia.common.util;
using quaberia.common.dict;
using quaberia.common.mathml.beans;
using quaberia.conversion.managers;
using quaberia.common;
using quaberia.implspec;


namespace quaberia.conversion.tolatex
{
// -------------------------------------------------------------------------------
public class LatexDispatch {
	
	/// <summary>
	/// Paired by index with char2M: replaceOnlyForMath turns each char2M[i] into char2L[i], so this
	/// array needs at least as many entries as char2M.
	/// </summary>
	public static String[] char2L;
	public static String[] char2M;

	/// <summary>
	/// Both tables come from comma-separated strings in StaticInfo, so entry order in those strings
	/// decides the pairing.
	/// </summary>
	static LatexDispatch() {
		char2L = StaticInfo.replace1CharsFromLatex.Split(',');
		char2M = StaticInfo.replace2CharsFromLatex.Split(',');
	}
		

	/// <summary>
	/// Recursive entry point: each wrapper branch strips the style that triggered it from the bean
	/// and calls process again on the same bean. A non-normal family becomes \mathcal, \mathbb,
	/// \mathfrak, \mathsf or \mathtt; bold plus italic becomes \mathbi; a color different from the
	/// inherited one becomes \textcolor. When no bean type matches, the result is an empty string.
	/// </summary>
	public static String process(MathMLBean bean, LatexDefaultStyle lStyle) {
		// Later setColor calls act on the object returned by clone, not on the reference the
		// caller passed in.
		lStyle = lStyle.clone();
		String family = getFamilyName(bean.getStyle().getMathvariant());
		String colorName;
		if (!"normal".Equals(family)) {
			// The family must be removed before recursing; otherwise the inner call would pick the
			// same family again. For example, "bold-script" is rewritten to "bold", which
			// getFamilyName maps to "normal" on the next pass.
			removeFamilyName(bean.getStyle());
			if ("script".Equals(family)) {
				return verifyFontTextCombinasion("\\mathcal", StringUtil.trim(process(bean, lStyle)), bean);
			} else if ("double-struck".Equals(family)) {
				return " \\mathbb{" + StringUtil.trim(process(bean, lStyle)) + "}";
			} else if ("fraktur".Equals(family)) {
				return verifyFontTextCombinasion("\\mathfrak", StringUtil.trim(process(bean, lStyle)), bean);
			} else if ("sans-serif".Equals(family)) {
				return verifyFontTextCombinasion("\\mathsf", StringUtil.trim(process(bean, lStyle)), bean);				
			} 	else if ("monospace".Equals(family)) {
				// Clears the variant entirely, where removeFamilyName had set "normal"; the next
				// pass still maps null to "normal".
				bean.getStyle().setMathvariant(null);
				return verifyFontTextCombinasion("\\mathtt", StringUtil.trim(process(bean, lStyle)), bean);
			 } else {
				process(bean, lStyle);
				return process(bean, lStyle);
			}
		} else {
		if (bean.getStyle().isBold() && bean.getStyle().isItalic()) {
			// Replaces the variant before recursing, so the \mathbi wrapper is not applied to this
			// bean a second time.
			bean.getStyle().setMathvariant("normal");
			return verifyFontTextCombinasion("\\mathbi", StringUtil.trim(process(bean, lStyle)), bean);
		}
		if (bean.getStyle().getColor() != null) {
			colorName = DictionaryColors.getColorName(bean.getStyle().getColor());
			colorName = colorName.ToUpper();
			// Colors are compared after upper-casing, so a child whose color matches the inherited
			// lStyle color is not wrapped again.
			if (!colorName.Equals(lStyle.getColor())) {
				lStyle.setColor(colorName);
				// Clearing the bean's color and recording it in lStyle stops the recursive call
				// from emitting the same \textcolor.
				bean.getStyle().setColor(null);
				return " \\textcolor{" + colorName + "}{" + StringUtil.trim(process(bean, lStyle)) + "}";
			}
		}
				
		// Type dispatch; the first matching test wins, so a subclass must be tested before any
		// type it derives from.
		if (bean is MathBean) {
			return MathBeanManager.processToLatex((MathBean) bean, lStyle);
		} else  if (bean is PhantomBean) {						
			return PhantomBeanManager.processToLatex((PhantomBean) bean, lStyle);
		} else  if (bean is TableBean) { 
			return TableBeanManager.processToLatex((TableBean) bean, lStyle);
		} else  if (bean is FencedBean) { 
			return FencedBeanManager.processToLatex((FencedBean) bean, lStyle); 
		} else  if (bean is SqrtBean) { 
			return SqrtBeanManager.processToLatex((SqrtBean) bean, lStyle);
		} else  if (bean is RowLineBean) { 
			return RowLineBeanManager.processToLatex((RowLineBean) bean, lStyle);
		} else  if (bean is RowBean) { 
			return RowBeanManager.processToLatex((RowBean) bean, lStyle);
		} else  if (bean is TBean) { 
			return TBeanManager.processToLatex((TBean) bean, lStyle);
		} else  if (bean is OBean) { 
			return OBeanManager.processToLatex((OBean) bean, lStyle);
		} else  if (bean is NBean) { 
			return NBeanManager.processToLatex((NBean) bean, lStyle);
		} else  if (bean is SupBean) { 
			return SupBeanManager.processToLatex((SupBean) bean, lStyle);
		} else  if (bean is ActionBean) { 
			return ActionBeanManager.processToLatex((ActionBean) bean, lStyle);
		} else  if (bean is ErrorBean) { 
			return ErrorBeanManager.processToLatex((ErrorBean) bean, lStyle);
		} else  if (bean is FracBean) { 
			return FracBeanManager.processToLatex((FracBean) bean, lStyle);			
		} else  if (bean is IBean) { 
			return IBeanManager.processToLatex((IBean) bean, lStyle);
		} else  if (bean is MencloseBean) { 
			return MencloseBeanManager.processToLatex((MencloseBean) bean, lStyle);
		} else  if (bean is MLongdivBean) { 
			return MLongdivBeanManager.processToLatex((MLongdivBean) bean, lStyle);
		} else  if (bean is MultiBean) { 
			return MultiBeanManager.processToLatex((MultiBean) bean, lStyle);
		} else  if (bean is NoneBean) { 
			return NoneBeanManager.processToLatex((NoneBean) bean, lStyle);
		} else  if (bean is OverBean) { 
			return OverBeanManager.processToLatex((OverBean) bean, lStyle);
		} else  if (bean is PaddedBean) { 
			return PaddedBeanManager.processToLatex((PaddedBean) bean, lStyle);
		} else  if (bean is PhantomBean) { 
			return PhantomBeanManager.processToLatex((PhantomBean) bean, lStyle);
		} else  if (bean is RootBean) { 
			return RootBeanManager.processToLatex((RootBean) bean, lStyle);
		} else  if (bean is SBean) { 
			return SBeanManager.processToLatex((SBean) bean, lStyle);
		} else  if (bean is SCarriesBean) { 
			return SCarriesBeanManager.processToLatex((SCarriesBean) bean, lStyle);
		} else  if (bean is SCarryBean) { 
			return SCarryBeanManager.processToLatex((SCarryBean) bean, lStyle);
		} else  if (bean is SGroupBean) { 
			return SGroupBeanManager.processToLatex((SGroupBean) bean, lStyle);
		} else  if (bean is SLineBean) { 
			return SLineBeanManager.processToLatex((SLineBean) bean, lStyle);
		} else  if (bean is SpaceBean) { 
			return SpaceBeanManager.processToLatex((SpaceBean) bean, lStyle);
		} else  if (bean is SRowBean) { 
			return SRowBeanManager.processToLatex((SRowBean) bean, lStyle);
		} else  if (bean is StackBean) { 
			return StackBeanManager.processToLatex((StackBean) bean, lStyle);
		} else  if (bean is StyleBean) { 
			return StyleBeanManager.processToLatex((StyleBean) bean, lStyle);
		} else  if (bean is SubBean) { 
			return SubBeanManager.processToLatex((SubBean) bean, lStyle);
		} else  if (bean is TdBean) { 
			return TdBeanManager.processToLatex((TdBean) bean, lStyle);
		} else  if (bean is TokenBean) { 
			return TokenBeanManager.processToLatex((TokenBean) bean, lStyle);
		} else  if (bean is TrBean) { 
			return TrBeanManager.processToLatex((TrBean) bean, lStyle);
		} else  if (bean is UnderBean) { 
			return UnderBeanManager.processToLatex((UnderBean) bean, lStyle);
		} else  if (bean is UnderOverBean) { 
			return UnderOverBeanManager.processToLatex((UnderOverBean) bean, lStyle);
		} else if (bean is SubSupBean) {
			return SubSupBeanManager.processToLatex((SubSupBean) bean, lStyle);
		} 
		}
		return "";
	} 

	/// <summary>
	/// Reduces a mathvariant to its family. For example, "double-struck-bold-italic" gives
	/// "double-struck", while "bold", "italic" and null give "normal".
	/// </summary>
	private static String getFamilyName(String mathvariant) {
		if (mathvariant == null)
			return "normal";
		if ("double-struck".Equals(mathvariant) || "bold-double-struck".Equals(mathvariant) ||
				"double-struck-italic".Equals(mathvariant) || "double-struck-bold-italic".Equals(mathvariant))
			return "double-struck";		
		if ("fraktur".Equals(mathvariant) 	|| "bold-fraktur".Equals(mathvariant))
			return "fraktur";				
		if ("script".Equals(mathvariant)|| "bold-script".Equals(mathvariant))
			return "script";				
		if ("sans-serif".Equals(mathvariant)  ||"bold-sans-serif".Equals(mathvariant)
			||	"sans-serif-italic".Equals(mathvariant)  ||"sans-serif-bold-italic".Equals(mathvariant))
			return "sans-serif";
		if ("monospace".Equals(mathvariant))
			return "monospace";
		return "normal";		
	}
		
	/// <summary>
	/// Keeps only the weight and slant part of a compound variant. For example,
	/// "sans-serif-bold-italic" becomes "bold-italic", and anything not listed becomes "normal".
	/// </summary>
	private static void removeFamilyName(MathMLStyle  style) {
		String mathvariant = style.getMathvariant();
		if ("bold-double-struck".Equals(mathvariant) || "bold-sans-serif".Equals(mathvariant)
				|| "bold-fraktur".Equals(mathvariant) || "bold-script".Equals(mathvariant)) 
			style.setMathvariant("bold");
		else if ("double-struck-italic".Equals(mathvariant) || "sans-serif-italic".Equals(mathvariant)) 
			style.setMathvariant("italic");
		else if ("double-struck-bold-italic".Equals(mathvariant) || "sans-serif-bold-italic".Equals(mathvariant)) 
			style.setMathvariant("bold-italic");
		else 
			style.setMathvariant("normal");
	}
		
	/// <summary>
	/// For leaf beans only, merges the font command with a text command the content already starts
	/// with, and assumes that content ends with the matching "}". Example: \mathtt with
	/// "\text{abc}" takes Substring(6, 10-1-6=3) = "abc" and returns " \texttt{abc}". If
	/// TBeanManager.needTextTag reports the inner text still needs its tag, the content is wrapped
	/// unchanged.
	/// </summary>
	private static String verifyFontTextCombinasion(String mathFont, String content, MathMLBean bean) {
		if (bean.getChildren().size() == 0) {
			if (mathFont.Equals("\\mathtt") && content.IndexOf("\\text{", StringComparison.Ordinal) == 0) 
				return " \\texttt{" + content.Substring("\\text{".Length, content.Length - 1 - "\\text{".Length) + "}" ;
			if (mathFont.Equals("\\mathsf") && content.IndexOf("\\textit{", StringComparison.Ordinal) == 0) {
				String newContent = content.Substring("\\textit{".Length, content.Length - 1 - "\\textit{".Length);
				if (TBeanManager.needTextTag(newContent, bean))
					return " \\mathsf{" + content + "}";
				return " \\mathsfit{" + newContent + "}";
			}
			if (mathFont.Equals("\\mathsf") && content.IndexOf("\\textbf{", StringComparison.Ordinal) == 0) {
				String newContent = content.Substring("\\textbf{".Length, content.Length - 1 - "\\textbf{".Length);
				if (TBeanManager.needTextTag(newContent, bean))
					return " \\mathsf{" + content + "}";
				return " \\mathbfsf{" + newContent + "}";
			}		
			if (mathFont.Equals("\\mathsf") && content.IndexOf("\\mathbi{", StringComparison.Ordinal) == 0) {
				String newContent = content.Substring("\\mathbi{".Length, content.Length - 1 - "\\mathbi{".Length);
				if (TBeanManager.needTextTag(newContent, bean))
					return " \\mathsf{" + content + "}";
				return " \\mathbfsfit{" + newContent + "}";
			}	
			if (mathFont.Equals("\\mathcal") && content.IndexOf("\\textbf{", StringComparison.Ordinal) == 0) {
				String newContent = content.Substring("\\textbf{".Length, content.Length - 1 - "\\textbf{".Length);
				if (TBeanManager.needTextTag(newContent, bean))
					return " \\mathcal{" + content + "}";
				return " \\mathbfcal{" + newContent + "}";
			}		
			if (mathFont.Equals("\\mathfrak") && content.IndexOf("\\textbf{", StringComparison.Ordinal) == 0) {
				String newContent = content.Substring("\\textbf{".Length, content.Length - 1 - "\\textbf{".Length);
				if (TBeanManager.needTextTag(newContent, bean))
					return " \\mathfrak{" + content + "}";
				return " \\mathbffrak{" + newContent + "}";
			}
		}
		// Fallback: the font command wraps the content as is, always with a leading space.
		return " " + mathFont + "{" + content + "}";
	}
	
	/// <summary>
	/// Builds LaTeX for a token's text one UTF-16 unit at a time. ASCII is kept as is; other
	/// characters are looked up by upper-case hex code in DictionaryLatex, then by number in
	/// DictionaryMathML (prefixed with a backslash), and otherwise kept unchanged. A null text
	/// gives "".
	/// </summary>
	public static String getText(TokenBean bean) {
		String value = bean.getText();
		if (value == null) return "";
		String result = "";		
		for (int i = 0; i < value.Length; i ++) {
			int intValue = (int) value[i];
			if (intValue > 127) {	//Non-ASCII
				String hexValue = QuabeRiaTransform.getHexCodeFromInt(intValue).ToUpper();
				String stringValue1 = DictionaryLatex.getCodeFromUnicodeValue(hexValue);
				if (stringValue1 != null) {
					result += stringValue1;
				} else {
					String stringValue2 = DictionaryMathML.getFirstCodeForNumber(intValue);
					if (stringValue2.Length > 0) {
						result = result	+ "\\" + stringValue2;
					
					} else {
						result = result	+ value[i];
					}
				}
			} else {
				result = result	+ value[i];
			}
		}
		value = result;
		//Replace functions x@ function with \ function
		
		String[] latexFunctions = DictionaryFunctions.getLatexFunctions();
		String[] replaceLatexFunctions = DictionaryFunctions.getReplaceLatexFunctions();
		// Only a whole-string match is replaced, using the entry at the same index in the parallel
		// latexFunctions array; the first match ends the search.
		for(int i = 0; i < replaceLatexFunctions.Length; i++) {
			if(value.Equals(replaceLatexFunctions[i])) { 
				value = latexFunctions[i];
				break;
			}
		}		
		value = replaceAllSpecialChars(value);
		
		return value;
	}
	
	/// <summary>
	/// Rewrites each "&amp;name;" as "\name " with a trailing space, so "a&amp;alpha;b" becomes
	/// "a\alpha b". Scanning stops at the first '&amp;' that has no ';' after it, so the rest of
	/// the text is left unchanged.
	/// </summary>
	private static String replaceAllSpecialChars(String value) {
		int index = 0;
		while((index = value.IndexOf('&', index)) > -1) {
			int index2 = value.IndexOf(';', index);
			if (index2 == -1) {
				break;
			}			
			String specialValue = value.Substring(index + 1, index2 - index - 1);
			// index is not advanced; the next search starts at the inserted backslash, which
			// cannot match '&'.
			value = value.Substring(0, index) + "\\" + specialValue + " " + value.Substring(index2 + 1);
		}
		return value;
	}	

	/// <summary>
	/// Decides whether a script or argument needs braces. Single characters, known symbols and
	/// LaTeX function names are returned unchanged. A FracBean result is always braced. A leaf
	/// whose text starts with a backslash is kept as is. Anything else, such as "ab", becomes
	/// "{ab}".
	/// </summary>
	public static String needParathesis(String value, MathMLBean bean) {
		if (value.Length < 2) 
			return value;
		if (DictionaryLatex.hasSymbol(value))
			return value;
		if (DictionaryFunctions.isLatexFunction(value))
			return value;
		if (bean is FracBean) {
			return "{" +  StringUtil.trim(value) + "}";
		}
		if (bean.getChildren().size() == 0 && value.IndexOf("\\", StringComparison.Ordinal) == 0) {
			return value;
		}
		return "{" +  StringUtil.trim(value) + "}";
	}
	
	/// <summary>
	/// Only a leading "{" is checked, so "{a}+{b}" is returned unbraced.
	/// </summary>
	public static String addParanthesis(String value) {
		if (value.IndexOf("{", StringComparison.Ordinal) == 0) 
			return value;
		return "{" +  StringUtil.trim(value) + "}";			
	}
	
	/// <summary>
	/// Applies the char2M to char2L pairs in array order, so an earlier replacement can feed a
	/// later one.
	/// </summary>
	public static String replaceOnlyForMath(String text) {
		for (int i = 0; i < char2M.Length; i ++) {
			text = StringUtil.replace(text, char2M[i], char2L[i]);
		}
		return text;	
	}
	

	/// <summary>
	/// Only operator beans are changed. An integral under or over an expression gets \limits; a
	/// non-integral large operator used with sub- or superscripts gets \nolimits. Other beans, and
	/// operators that fit neither case, return _base unchanged.
	/// </summary>
	public static String verifyLimits(String _base, MathMLBean bean, Boolean isUnderOver) {
		if (bean is OBean) {
			OBean obean = (OBean) bean;
			bool hasLargeop = obean.getLargeop();
			bool isIntegral = obean.getOperatorStyle().isIntegral();
			if (isIntegral) {
				if (isUnderOver) {
					return _base + "\\limits";
				}
				return _base;
			}
			if (hasLargeop) {
				if (!isUnderOver) {
					return _base + "\\nolimits";
				}
				return _base;
			}	
		}
		return _base;
	}
	
	/// <summary>
	/// Steps run in order, and each Replace is a single non-overlapping pass. For example, three
	/// spaces shrink to two, not one.
	/// </summary>
	public static String cleanupForMathMode(String text) {
		text = text.Replace("  ", " ");
		text = text.Replace(" \\limits", "\\limits");
		text = text.Replace(" \\nolimits", "\\nolimits");
		// Runs before the line-break rewrites, so "} \ " becomes "}\ " here and is then turned
		// into "}\\ " by the second of those rewrites rather than the first.
		text = text.Replace("} ", "}");
		text = text.Replace(" )", ")");
		text = text.Replace("( ", "(");
		text = text.Replace(" (", "(");
		text = replaceUnuaryOperaor(text, "|");
		text = replaceUnuaryOperaor(text, "/");
		text = text.Replace(" ʺ", "ʺ");
		text = text.Replace(" ʹ", "ʹ");
		// A lone backslash between spaces becomes the LaTeX row break "\\".
		text = text.Replace(" \\ ", " \\\\ ");
		text = text.Replace("}\\ ", "}\\\\ ");
		text = text.Replace(" ,", ",");
		return text;
	}
	
	/// <summary>
	/// Removes one space on each side of op, so "a | b" becomes "a|b".
	/// </summary>
	private static String replaceUnuaryOperaor(String text, String op) {
		text = text.Replace(op + " ", op);
		text = text.Replace(" " + op, op);
		return text;
	}
	
	/// <summary>
	/// Inserts a space before each backslash unless it follows a backslash, "{", space, ",", "(",
	/// "_" or "^", or directly follows "\left" or "\right". A backslash at index 0 is never
	/// changed.
	/// </summary>
	private static String putSpaceBeforeSlash(String text) {
		int i = text.IndexOf("\\", StringComparison.Ordinal);
		for (; i > -1; i = text.IndexOf("\\", i + 1, StringComparison.Ordinal)) {
			if (i > 0) {
				char ch = text[i - 1];
				Boolean found = ch != '\\' && ch != '{' && ch != ' ' 
  					&& ch != ',' && ch != '(' && ch != '_' && ch != '^';
				if (found && i > 4 && "\\left".Equals(text.Substring(i - 5, 5))) {
					found = false;
				}
				else if (found && i > 5 && "\\right".Equals(text.Substring(i - 6, 6))) {
					found = false;
				}
				
				if (found) {
					text = text.Substring(0, i) + " " + text.Substring(i);
					// Skips past the inserted space, so the next search starts after the backslash
					// that was just moved.
					i ++;
				}
			}
		}
		return text;
	}
	/// <summary>
	/// Doubles every backslash after index 0 unless the next character is a backslash, "$" or "#";
	/// a backslash at the end of the text counts as followed by a space. Example: "a\b" becomes
	/// "a\\b". The increment then skips the added backslash, so it is not scanned again.
	/// </summary>
	public static String escapeOnlyForNotMath(String text) {
		int i = text.IndexOf("\\", StringComparison.Ordinal);
		for (; i > -1; i = text.IndexOf("\\", i + 1, StringComparison.Ordinal)) {
			if (i > 0) {
				char ch = i + 1 < text.Length ? text[i + 1] : ' ';
				Boolean found = ch != '\\' && ch != '$' && ch != '#' ;
				
				if (found) {
					text = text.Substring(0, i) + "\\" + text.Substring(i);
					i ++;
				}
			}
		}
		return text;
	}
}

}
