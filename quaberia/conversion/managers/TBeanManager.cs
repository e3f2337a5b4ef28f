/*
 * Converts token beans to LaTeX and OMML, and rewrites LaTeX text-style command nodes in an XML
 * tree into MathML with mathvariant or mathcolor attributes. processToLatex chooses among a text
 * command, a colour command, dollar wrapping and escaping, using needTextBox, needColor and
 * whichTag. On the MathML side, addStyle folds the mathvariant of every styled ancestor through
 * changeStyle to find the inherited variant. It writes the node's own variant only when that
 * differs.
 */
using System;
using quaberia.common.mathml.beans;
using quaberia.common;
using quaberia.common.util;
using quaberia.common.dict;
using quaberia.conversion.omml;
using quaberia.conversion.managers;
using quaberia.conversion.tolatex;
using quaberia.implspec;
using java.util;


namespace quaberia.conversion.managers
{
    /// <summary>
    /// Manager for TBeans
    /// </summary>
	public class TBeanManager : BaseManager
	{

		// -------------------------------------
		// LATEX
		// -------------------------------------


		public static string processToLatex(MathMLBean bean, LatexDefaultStyle lStyle)
		{

			TokenBean tokenBean = (TokenBean)bean;
			string text = LatexDispatch.getText(tokenBean);
			if (lStyle.isMathMode())
			{
				text = LatexDispatch.replaceOnlyForMath(text);
			}

			// In math mode the text-command test comes first, so a spaced or bold TBean gets a
			// text command and no colour command. Example: a TBean with text "a b" and neither
			// isItalic nor isBold true gives "\text{a b}".
			if (lStyle.isMathMode() && needTextBox(text, bean))
			{
				return "\\" + whichTag(bean.getStyle()) + "{" + text + "}";
			}
			else if (lStyle.isMathMode() && needColor(bean.getStyle(), lStyle))
			{
				text = StringUtil.trim(text);
				return "\\" + whichColorTag(bean.getStyle()) + "{" + text + "}";
			}
			else
			{
				// Outside math mode, italic text is trimmed and wrapped in dollars to enter math;
				// anything else is escaped for text.
				if (!lStyle.isMathMode())
				{
					if (MathMLStyle.isItalic(bean.getStyle().getMathvariant()))
					{
						text = StringUtil.trim(text);
						return "$" + text + "$";
					}
					else
					{
						return LatexDispatch.escapeOnlyForNotMath(text);
					}
				}
                return text;
			}

		}


		private static String whichColorTag(MathMLStyle style)
		{

			return "textcolor{" + DictionaryColors.getColorName(style.getColor()) + "}";
		}

		private static String whichTag(MathMLStyle style)
		{
			// When both flags hold the result is textbi; this combined test must come first or the
			// single-flag branches would catch it.
			if (MathMLStyle.isItalic(style.getMathvariant()) && MathMLStyle.isBold(style.getMathvariant()))
			{
				return "textbi";
			}
			else if (MathMLStyle.isItalic(style.getMathvariant()))
			{
				return "textit";
			}
			else if (MathMLStyle.isBold(style.getMathvariant()))
			{
				return "textbf";
			}

			return "text";
		}

		private static Boolean needColor(MathMLStyle style, LatexDefaultStyle lStyle)
		{
			String mathColor = style.getColor();
			if (mathColor != null)
			{
				// The mapped name is upper-cased before an exact comparison, so it matches the
				// default only when getColor returns it in upper case.
				mathColor = DictionaryColors.getColorName(mathColor);
				mathColor = mathColor.ToUpper();
				if (lStyle.getColor().Equals(mathColor))
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			else
			{
				return false;
			}
		}

		public static Boolean needTextBox(String text, MathMLBean bean)
		{
			if (bean is TBean)
			{
				Boolean spaces = hasSpaces(text);
				if (spaces)
				{

					return true;
				}

				Boolean bold = MathMLStyle.isBold(bean.getStyle().getMathvariant());
				if (bold)
				{

					return true;
				}
			}
			return false;
		}

		public static Boolean needTextTag(String text, MathMLBean bean)
		{
			if (bean is TBean)
			{
				Boolean spaces = hasSpaces(text);
				if (spaces)
				{

					return true;
				}
			}
			return false;
		}

		private static Boolean hasSpaces(String text)
		{

			// Only space and tab count; other whitespace such as a newline does not.
			if (StringEx.JavaIndexOf(text, " ") > - 1)
			{
				return true;
			}
			if (StringEx.JavaIndexOf(text, "\t") > - 1)
			{
				return true;
			}

			return false;
		}


		// -------------------------------------
		// OMML
		// -------------------------------------


		public static string processToOmml(TBean bean, int level, ParentToChildrenInfo info)
		{

			return displayText(bean.getText(), level, info);

		}


		// -------------------------------------
		// MATHML
		// -------------------------------------


		public static Boolean processToMathML(XML node)
		{
			// A node with no name is handled like \text and \mbox: typed with no style change.
			// Every style branch returns false; only textcolor returns true.
			if (node.name() == null || "text".Equals(node.name()) || "mbox".Equals(node.name()))
			{

				setNodeType(node);
			}

			else if ("textnormal".Equals(node.name()) || "mathnormal".Equals(node.name()) || "textit".Equals(node.name()) || "mathit".Equals(node.name()))
			{
				setNodeType(node);
				addStyle(node, "italic");
			}

			else if ("textrm".Equals(node.name()) || "mathrm".Equals(node.name()))
			{
				setNodeType(node);
				addStyle(node, "normal");
			}

			else if ("textbf".Equals(node.name()) || "mathbf".Equals(node.name()) || "emph".Equals(node.name()))
			{
				setNodeType(node);
				addStyle(node, "bold");
			}

			else if ("textbi".Equals(node.name()) || "mathbi".Equals(node.name()))
			{
				setNodeType(node);
				addStyle(node, "bold-italic");
			}

			else if ("textsf".Equals(node.name()) || "mathsf".Equals(node.name()))
			{
				setNodeType(node);
				addStyle(node, "sans-serif");
			}

			else if ("texttt".Equals(node.name()) || "mathtt".Equals(node.name()))
			{
				setNodeType(node);
				addStyle(node, "monospace");
			}

			else if ("textcal".Equals(node.name()) || "mathcal".Equals(node.name()) || "textscr".Equals(node.name()) || "mathscr".Equals(node.name()))
			{

				setNodeType(node);
				addStyle(node, "script");
			}

			else if ("textfrak".Equals(node.name()) || "mathfrak".Equals(node.name()))
			{

				setNodeType(node);
				addStyle(node, "fraktur");
			}

			else if ("textbb".Equals(node.name()) || "mathbb".Equals(node.name()))
			{
				setNodeType(node);
				addStyle(node, "double-struck");
			}

			else if ("textcolor".Equals(node.name()))
			{
				 
				XML[] childrens = node.children();
				// textcolor must have exactly two children, the colour and the content; any other
				// count throws.
				if (childrens.Length != 2) {
					throw new Exception("textcolor has 2 params"); 
				}

				// The colour is the first argument's text, or the text of its first child when the
				// argument was cut from mixed content.
				string color = childrens[0].text() ?? (childrens[0]).children()[0].text();
				// The content node is inserted after the textcolor node, which is then deleted, so
				// the content takes its place in the parent.
				XML newNode = childrens[1];
				node.parent().insertChildAfter(node, newNode);
				XMLUtils.xmlDeleteChild(node.parent(), node.childIndex());
				BaseManager.setNodeType(newNode);
				// The content now sits in the slot the deleted node had, so it is fetched again
				// from the parent's children before mathcolor is written.
				XML[] nodes = node.parent().children();
				newNode = nodes[node.childIndex()];
				XMLUtils.xmlSetAttribute(newNode, "mathcolor", color);



				return true;
				 
			}
			return false;
		}

		public static Boolean cleanUpMathML(XML node)
		{
			if ("func".Equals(node.name()))
			{
				setNodeType(node);
				addStyle(node, "normal");
			}
			
			string text = node.text();
			if (text != null)
			{
				// Only < and > are escaped; an ampersand in the text is left as it is.
				text = StringUtil.replace(text, "<", "&lt;");
				text = StringUtil.replace(text, ">", "&gt;");
				XMLUtils.xmlSetText(node, text);
			}
			return false;
		}

		private static void addStyle(XML node, string style)
		{
			string styleParent = getParentStyle(node);
			string newStyle = changeStyle(styleParent, style);
			// The attribute is written only when it changes the inherited variant, so \textbf
			// under ancestors that already resolve to that same variant adds nothing.
			if (! styleParent.Equals(newStyle))
			{
				XMLUtils.xmlSetAttribute(node, "mathvariant", newStyle);
			}
		}

		private static string getParentStyle(XML node)
		{
			// Inserting at the front while walking up orders the list from the outermost styled
			// ancestor to the nearest one, so the fold from "normal" lets inner ancestors override
			// outer ones; the node itself is excluded.
			List childrens = new ArrayList();
			while (node.parent() != null)
			{
				string parentStyle = node.parent().attribute("mathvariant");
				if (parentStyle != null && parentStyle.Length > 0)
				{
					childrens.add(0, node.parent());
				}

				node = node.parent();
			}
			string currentStyle = "normal";
			for (int i = 0; i < childrens.size(); i++)
			{
				XML child = (XML)childrens.get(i);
				currentStyle = changeStyle(currentStyle, child.attribute("mathvariant"));
			}
			return currentStyle;
		}

		private static string changeStyle(string style, string newStyle)
		{
			// bold and italic each clear the other flag, bold-italic sets both and normal clears
			// both.
			if (newStyle.Equals("bold"))
			{
				style = MathMLStyle.getBold(style, true);
				style = MathMLStyle.getItalic(style, false);
			}

			else if (newStyle.Equals("italic"))
			{
				style = MathMLStyle.getItalic(style, true);
				style = MathMLStyle.getBold(style, false);

			}

			else if (newStyle.Equals("bold-italic"))
			{
				style = MathMLStyle.getItalic(style, true);
				style = MathMLStyle.getBold(style, true);

			}

			else if (newStyle.Equals("normal"))
			{
				style = MathMLStyle.getItalic(style, false);
				style = MathMLStyle.getBold(style, false);
			}
			else
			{


                // Any other variant, such as script or fraktur, replaces the family but keeps the
                // current bold and italic flags by passing them to getBold and getItalic on the
                // new variant.
                Boolean itsItalic = MathMLStyle.isItalic(style);
                Boolean itsBold = MathMLStyle.isBold(style);
				style = MathMLStyle.getBold(newStyle, itsBold);
				style = MathMLStyle.getItalic(style, itsItalic);
			}

			return style;
		}

	}
}
