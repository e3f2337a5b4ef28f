/*
 * Converts OMML equation markup into indented MathML text. The input string is prepared first:
 * w:rPr contents are removed, dictionary substitutions are applied and non-ASCII characters become
 * entities. It is then stripped of namespaces, parsed into an XML tree and cleaned. loadNode walks
 * that tree recursively, dispatching each element by its lower-cased local name to a load method
 * that appends tags to one shared StringBuffer. Most load methods copy the parent style and hand
 * the copy down as the next parent with a null style, while runs apply their rPr formatting so
 * text can emit a mathvariant only where it differs from its parent. The list entry point converts
 * several equations and nests them inside one math element.
 */
using System;
using System.Collections.Generic;

using quaberia.common;
using quaberia.common.dict;
using quaberia.common.util;
using quaberia.implspec;
using java.util;

namespace quaberia.conversion.omml
{
	/// <summary>
	/// This class convert the OMML format to the MathML format.
	/// There are 2 entry points:
	/// createMathMLFromOmml
	/// createMathMLFromOmmlList
	/// </summary>
	public class ConvertFromOMMLToMathML
	{

		/// <summary>
		/// Builds one math document from a list of OMML strings, each converted on its own.
		/// Example: three items give three mrow blocks with two newline mspace elements between
		/// them. An empty list gives just the opening and closing math tags.
		/// </summary>
		public static String createMathMLFromOmmlList(List list)
		{
			StringBuffer sb = new StringBuffer("");
			sb.append("<math>\n");

			for (int i = 0; i < list.size(); i++)
			{
				String omml = null;
				try
				{
					// The cast sits inside the try, so a non-string entry is handled like a
					// conversion failure: an merror element fills its slot and the rest of the
					// list is still processed.
					omml = (String)list.get(i);
					String mathml = createMathMLFromOmml(omml);

					// The search string must match exactly the opening tag that loadMath writes.
					// Turning each per-equation math wrapper into an mrow lets the results nest
					// inside the single outer math element.
					mathml = StringUtil.replace(mathml, "<math mathvariant='italic'>", "<mrow>");
					mathml = StringUtil.replace(mathml, "</math>", "</mrow>");

					sb.append(mathml);

				}
				catch (Exception)
				{
					sb.append("<merror>Error</merror>");
				}

				// The separator is written only between items, so the last item is not followed by
				// a line break.
				if (i < list.size() - 1)
				{
					sb.append("<mspace linebreak='newline'/>\n");
				}
			}

			sb.append("</math>\n");
			return sb.toString();
		}

		/// <summary>
		/// Single-equation entry point. The text passes run in a fixed order before parsing: rPr
		/// removal, then dictionary replacement, then entity substitution, so the substitution sees
		/// the already-replaced text. XML.ignoreWhitespace and XML.prettyPrinting are static flags
		/// shared by every parse.
		/// </summary>
		public static String createMathMLFromOmml(String omml)
		{

			// Reset parser properties
			XML.ignoreWhitespace = false;
			XML.prettyPrinting = false;
			// Delete text inside <w:rPr>
			omml = StringUtil.deleteText(omml, "<w:rPr>", "</w:rPr>");
			// This function replaces the almost duplicate symbols for the specific
			// symbols that MathType likes to use
			omml = DictionaryOmml.replacePreferedValue(omml);
			// replace all escaped characters for the unicode test string
			omml = replaceAllUTFChars(omml);

			return createMathML(omml);
		}

		/// <summary>
		/// Scans character by character and replaces each character above 127 that has a dictionary
		/// code with an entity built from that code. Example: if the code for the second character
		/// is "X", a three-character text "a?b" becomes "a&amp;X;b". Characters with no code, or
		/// with a code that trims to nothing, stay in place.
		/// </summary>
		private static String replaceAllUTFChars(String text)
		{
			for (int i = 0; i < text.Length; i++)
			{
				int c = text[i];
				if (c > 127)
				{

					// we've hit an illegal ASCII character, so convert it to its
					// Unicode equivalent.
					String retval = DictionaryMathML.getFirstCodeForNumber(c);
					if (retval != null)
					{
						retval = StringUtil.trim(retval);
						// After the splice the loop continues from i + 1, which now points into
						// the inserted entity, so the following positions are examined in the
						// rewritten string.
						if (retval.Length > 0)
						{
							// replace the character with the entity
							text = text.JavaSubstring(0, i) +
								"&" + retval + ";" + text.JavaSubstring(i + 1, text.Length);

						}
					}
				}
			}

			return text;
		}

		private static String createMathML(String omml)
		{
			return create(omml, createDefaultStyle());
		}

		/// <summary>
		/// Root style that loadMath passes down as the parent style. Because addStyleInfo compares
		/// run styles against this italic variant, an unstyled run writes no mathvariant attribute.
		/// </summary>
		private static MathMLStyle createDefaultStyle()
		{
			MathMLStyle style = new MathMLStyle();
			style.setMathvariant("italic");
			style.setMathsize(24);
			style.setColor("#000000");
			return style;
		}

		private static String create(String omml, MathMLStyle defaultStyle)
		{
			// Namespace removal works on the raw string, before XMLUtils.parse builds the tree.
			omml = MathMLUtil.removeNamespace(omml);			
			return createFromXML(XMLUtils.parse(omml), defaultStyle);
		}

		private static String createFromXML(XML xml, MathMLStyle defaultStyle)
		{
			StringBuffer sb = new StringBuffer("");
			// The parsed tree is cleaned in place. Rendering then starts at indent level 0 with
			// the default style and no parent style; the omath handler turns the default into the
			// parent style for everything below it.
			MathMLUtil.cleanUpOmmlXML(xml);
			loadNode(xml, sb, 0, defaultStyle, null);
			return sb.toString();
		}

		/// <summary>
		/// Central dispatcher. Matching uses the lower-cased local name, so "sSup" selects
		/// loadMSup. Elements without a branch here write nothing and their subtrees are skipped;
		/// this includes property elements such as fPr or dPr when they are reached through
		/// addChildren. A null node, or one without a local name such as a text node, is ignored,
		/// which lets callers pass getChild results without checking them.
		/// </summary>
		private static void loadNode(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{
			if (node == null || node.localName() == null)
			{
				return;
			}

			String localName = node.localName().ToLower();

			if (localName.Equals("omath"))
			{
				loadMath(node, sb, tabIndex, style, parentStyle);
			}
			else if (localName.Equals("r"))
			{ // Simple Run block
				loadR(node, sb, tabIndex, style, parentStyle);
			}
			else if (localName.Equals("t"))
			{ // Text
				loadMtext(node, sb, tabIndex, style, parentStyle);
			}
			else if (localName.Equals("f"))
			{ // Fraction
				loadMfrac(node, sb, tabIndex, style, parentStyle);
			}
			else if (localName.Equals("rad"))
			{ // Sqrt or Root
				loadMSqrt(node, sb, tabIndex, style, parentStyle);
			}
			else if (localName.Equals("ssup"))
			{ // Superscript
				loadMSup(node, sb, tabIndex, style, parentStyle);
			}
			else if (localName.Equals("ssub"))
			{ // Subscript
				loadMSub(node, sb, tabIndex, style, parentStyle);
			}
			else if (localName.Equals("ssubsup"))
			{ // SubSuperscript
				loadMSubsup(node, sb, tabIndex, style, parentStyle);
			}
			else if (localName.Equals("spre"))
			{ // Pre Script Sub SuperScript
				loadMSpre(node, sb, tabIndex, style, parentStyle);
			}
			else if (localName.Equals("num") || localName.Equals("den") ||
					localName.Equals("e") || localName.Equals("sup") ||
					localName.Equals("sub"))
			{ // MROW but not blank min block
				loadMrow(node, sb, tabIndex, style, parentStyle);
			}

			else if (localName.Equals("d"))
			{ // Fenced
				loadMfenced(node, sb, tabIndex, style, parentStyle);
			}
			else if (localName.Equals("func"))
			{
				loadFunction(node, sb, tabIndex, style, parentStyle);
			}
			else if (localName.Equals("nary"))
			{
				loadNary(node, sb, tabIndex, style, parentStyle);
			}

			else if (localName.Equals("bar"))
			{
				loadBar(node, sb, tabIndex, style, parentStyle);
			}
			else if (localName.Equals("limlow"))
			{ // Below or Underneath
				loadLimlow(node, sb, tabIndex, style, parentStyle);
			}
			else if (localName.Equals("limupp"))
			{ // Above
				loadLimUpp(node, sb, tabIndex, style, parentStyle);
			}
			else if (localName.Equals("acc"))
			{
				loadAccent(node, sb, tabIndex, style, parentStyle);
			}
			else if (localName.Equals("lim"))
			{ // The Lower limit of limlow or the Upper limit of limupp
				loadLim(node, sb, tabIndex, style, parentStyle);
			}
			else if (localName.Equals("m"))
			{
				loadMTable(node, sb, tabIndex, style, parentStyle);
			}
			else if (localName.Equals("eqarr"))
			{
				loadMEqarr(node, sb, tabIndex, style, parentStyle);
			}
			else if (localName.Equals("mpr"))
			{
				// Nothing to do. Not yet supported.
			}
			else if (localName.Equals("mr"))
			{
				loadTableRow(node, sb, tabIndex, style, parentStyle);
			}
			else if (localName.Equals("groupchr"))
			{
				loadGroupChr(node, sb, tabIndex, style, parentStyle);
			}
		}

		/// <summary>
		/// Renders node into a scratch buffer first, so an empty result can be replaced by def. The
		/// script and root loaders use this to keep the fixed number of children that MathML
		/// expects. Example: an sSup whose sup is empty writes "&lt;mrow /&gt;" as its second
		/// child. The style argument is not forwarded; null is passed in its place.
		/// </summary>
		private static void loadNodeWithDefault(XML node, StringBuffer sb, int tabIndex,
			MathMLStyle style, MathMLStyle parentStyle, String def)
		{
			StringBuffer sb1 = new StringBuffer("");
			loadNode(node, sb1, tabIndex, null, parentStyle);

			String aux = sb1.toString();
			if (aux.Length == 0)
			{
				sb.append(addTabs(tabIndex) + def + "\n");
			}
			else
			{
				// always end with \n
				sb.append(sb1.toString());
			}
		}

		/// <summary>
		/// The incoming style becomes the parent style of every child, and each child gets null as
		/// its own style.
		/// </summary>
		private static void loadMath(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{

			sb.append(addTabs(tabIndex) + "<math mathvariant='italic'>\n");

			addChildren(node, sb, tabIndex + 1, null, style);

			sb.append(addTabs(tabIndex) + "</math>\n");

		}

		/// <summary>
		/// Skips text and other unnamed children. Each named child is rendered at the same indent
		/// with the given styles.
		/// </summary>
		private static void addChildren(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{
			for (int i = 0; i < node.children().Length; i++)
			{
				if (node.children()[i].localName() != null)
				{
					loadNode(node.children()[i], sb, tabIndex, style, parentStyle);
				}
			}
		}

		/// <summary>
		/// A lim with several children is grouped in an mrow, so the enclosing munder or mover
		/// still sees one limit child. A single child is rendered in place with the original
		/// styles, and an empty lim writes nothing.
		/// </summary>
		private static void loadLim(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{
			MathMLStyle mathStyle = parentStyle.getCopy();

			// If the lim node has more childs need to be processed inside an <mrow>
			// element if not we can send the child node to generate the output
			if (node.children().Length > 1)
			{
				sb.append(addTabs(tabIndex) + "<mrow>\n");
				addChildren(node, sb, tabIndex + 1, null, mathStyle);
				sb.append(addTabs(tabIndex) + "</mrow>\n");
			}
			else
			{
				if (node.children().Length == 1)
				{
					XML child = node.children()[0];
					loadNode(child, sb, tabIndex, style, parentStyle);
				}
			}
		}

		/// <summary>
		/// Builds an mtable from an m element. Column alignments come from mPr/mcs/mc/mcPr/mcJc:
		/// one entry for each mc that has an mcPr, defaulting to center when mcJc is missing. The
		/// rows are then rendered through addChildren. Each mr becomes an mtr, while the mPr
		/// element falls on the "mpr" branch of loadNode and writes nothing.
		/// </summary>
		private static void loadMTable(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{
			MathMLStyle m = parentStyle.getCopy();

			List aligns = new ArrayList();
			String defaultAlign = "center";
			// parse mPr
			XML mPr = getChild(node, "mPr");
			if (mPr != null)
			{
				XML baseJc = getChild(node, "baseJc");
				if (baseJc != null)
				{
					defaultAlign = baseJc.attribute("val");
				}
				// columns
				XML mcs = getChild(mPr, "mcs");
				if (mcs != null)
				{
					List mcList = getChildren(mcs, "mc");
					for (int k = 0; k < mcList.size(); k++)
					{
						XML mc = (XML)mcList.get(k);
						XML mcPr = getChild(mc, "mcPr");
						if (mcPr != null)
						{
							XML align = getChild(mcPr, "mcJc");
							aligns.add(align != null ? align.attribute("val") : "center");
						}
					}
				}
			}

			// addColumnAlignAttribute returns an empty string unless some alignment is left or
			// right.
			sb.append(addTabs(tabIndex) + "<mtable" + addColumnAlignAttribute(defaultAlign, aligns) + ">\n");

			addChildren(node, sb, tabIndex + 1, null, m);

			sb.append(addTabs(tabIndex) + "</mtable>\n");
		}

		/// <summary>
		/// Renders an equation array as an mtable with one mtr for each e child; other children are
		/// skipped. When any row's text holds column separators, every row is split into
		/// numberOfColumns cells. Otherwise each row becomes one mtd holding the fully rendered
		/// children of its e.
		/// </summary>
		private static void loadMEqarr(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{
			MathMLStyle m = parentStyle.getCopy();


			int numberOfColumns = getNumberOfColumns(node);
			sb.append(addTabs(tabIndex) + "<mtable>\n");
			for (int i = 0; i < node.children().Length; i++)
			{
				XML child = node.children()[i];
				if (child.localName() != null)
				{
					if (child.localName().Equals("e"))
					{
						sb.append(addTabs(tabIndex + 1) + "<mtr>\n");
						// process left <mtd>
						if (numberOfColumns > 1)
						{
							// In this mode only the text of the first r/t under the e is used.
							// processText writes each column's slice as one token, so other
							// structure in the row is not output. Columns a row lacks yield empty
							// strings and therefore empty cells.
							for (int k = 0; k < numberOfColumns; k++)
							{
								sb.append(addTabs(tabIndex + 2) + "<mtd" + addAlignColumnInfoForEqarr(k) + ">\n");
								String text = getTextForRow(k, child);
								processText(text, sb, tabIndex + 3, style, m);
								sb.append(addTabs(tabIndex + 2) + "</mtd>\n");
							}
						}
						else
						{
							sb.append(addTabs(tabIndex + 2) + "<mtd>\n");
							for (int k = 0; k < child.children().Length; k++)
							{
								XML xml = child.children()[k];
								loadNode(xml, sb, tabIndex + 3, style, m);
							}
							sb.append(addTabs(tabIndex + 2) + "</mtd>\n");
						}
						sb.append(addTabs(tabIndex + 1) + "</mtr>\n");
					}
				}
			}
			sb.append(addTabs(tabIndex) + "</mtable>\n");
		}

		/// <summary>
		/// Column 0 is right-aligned and every later column left-aligned, so in rows like
		/// "a&amp;=b" the parts after the separator line up.
		/// </summary>
		private static String addAlignColumnInfoForEqarr(int k)
		{
			if (k == 0)
			{
				return " columnalign='right'";
			}
			else
				return " columnalign='left'";
		}

		/// <summary>
		/// Returns the text of column k, taken from the first r/t of an e. The split happens at
		/// ampersands that don't start &amp;lt;, &amp;le;, &amp;gt; or &amp;ge;. Separators
		/// alternate: an odd-numbered one ends a column, while an even-numbered one is removed and
		/// leaves the surrounding text in the same column. Example: "a&amp;=b" gives "a" for k = 0
		/// and "=b" for k = 1. "a&amp;=b&amp;c" gives "=bc" for k = 1. A k past the last column
		/// gives an empty string.
		/// </summary>
		private static String getTextForRow(int k, XML child)
		{
			String s = "";
			XML r = getChild(child, "r");
			if (r != null)
			{
				XML t = getChild(r, "t");
				if (t != null)
				{
					String text = t.children()[0].toString();

					int column = 0;
					int p = -1;
					int startIndex = 0;
					int lastIndex = 0;

					String toReturn = "";
					bool first = true;
					while ((p = text.JavaIndexOf("&", lastIndex)) > -1)
					{
						// Comparison entities also start with an ampersand; this check keeps them
						// out of the split.
						if (notLeftRightSign(text, p))
						{
							// remove separator
							text = text.JavaSubstring(0, p) + text.JavaSubstring(p + 1, text.Length);

							toReturn = text.JavaSubstring(startIndex, p);
							if (column == k && first)
							{
								return toReturn;
							}
							else
							{
								if (first)
								{
									startIndex = p;
									column++;
									first = false;
								}
								else
									first = true;
							}

							// lastIndex becomes p rather than p + 1 because the separator was just
							// removed, so the next character now sits at p.
							lastIndex = p;
						}
						else
						{
							// The ampersand begins a comparison entity and stays in the text; the
							// search resumes one character later.
							lastIndex = p + 1;
						}
					}

					// fix the column index
					if (column == k)
					{
						// The last column runs to the end of the text. This also covers a row with
						// no separator when k is 0.
						toReturn = text.JavaSubstring(startIndex, text.Length);
						return toReturn;
					}
				}
			}
			return s;
		}

		/// <summary>
		/// The column count for the whole array is the maximum over all e rows, starting at 1. Rows
		/// with fewer separators therefore get empty trailing cells.
		/// </summary>
		private static int getNumberOfColumns(XML node)
		{
			int numberOfColumns = 1;
			for (int i = 0; i < node.children().Length; i++)
			{
				XML child = node.children()[i];
				if (child.localName() != null)
				{
					if (child.localName().Equals("e"))
					{
						XML r = getChild(child, "r");
						if (r != null)
						{
							XML t = getChild(r, "t");
							if (t != null)
							{
								String text = t.children()[0].toString();
								int k = getNumberOfSeparators(text);
								numberOfColumns = Math.Max(numberOfColumns, k);
							}
						}
					}
				}
			}
			return numberOfColumns;
		}

		/// <summary>
		/// Counts columns in one text as 1 plus one for each odd-numbered separator ampersand.
		/// Example: "a&amp;=b&amp;c&amp;=d" has three separators and gives 3. "x&amp;lt;y" gives 1
		/// because &amp;lt; is not a separator.
		/// </summary>
		private static int getNumberOfSeparators(String text)
		{
			int k = 1;
			int p = -1;
			bool first = true;
			while ((p = text.JavaIndexOf("&", p)) > -1)
			{
				if (notLeftRightSign(text, p))
				{
					if (first)
					{
						k++;
						first = false;
					}
					else
					{
						first = true;
					}
				}

				// p moves one past each ampersand found, so the next search starts beyond it.
				p++;
			}
			return k;
		}

		/// <summary>
		/// Returns false when the ampersand at index begins one of the four comparison entities.
		/// The test checks that a search starting at index finds the entity exactly at index.
		/// </summary>
		private static bool notLeftRightSign(String text, int index)
		{
			if (text.JavaIndexOf("&lt;", index) == index)
				return false;
			if (text.JavaIndexOf("&le;", index) == index)
				return false;
			if (text.JavaIndexOf("&gt;", index) == index)
				return false;
			if (text.JavaIndexOf("&ge;", index) == index)
				return false;

			return true;
		}

		/// <summary>
		/// Each named child of an mr becomes one mtd. That child's own children are rendered
		/// directly inside the mtd, so the cell's e wrapper writes no mrow of its own.
		/// </summary>
		private static void loadTableRow(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{
			MathMLStyle m = parentStyle.getCopy();

			sb.append(addTabs(tabIndex) + "<mtr>\n");

			// parse <mtd>
			for (int i = 0; i < node.children().Length; i++)
			{
				XML child = node.children()[i];
				if (child.localName() != null)
				{
					sb.append(addTabs(tabIndex + 1) + "<mtd>\n");
					for (int k = 0; k < child.children().Length; k++)
					{
						XML xml = child.children()[k];
						loadNode(xml, sb, tabIndex + 2, style, m);
					}
					sb.append(addTabs(tabIndex + 1) + "</mtd>\n");
				}
			}

			sb.append(addTabs(tabIndex) + "</mtr>\n");

		}

		/// <summary>
		/// Builds the columnalign attribute. Example: default "center" with columns "left" and
		/// "center" gives " columnalign='left center'". All-center columns with a center default
		/// give "". Default "left" with no column entries gives " columnalign='left'". A null
		/// default counts as center.
		/// </summary>
		private static String addColumnAlignAttribute(String tableDefaultAlign, List tableAlignColumns)
		{
			bool containsLeftOrRightAlign = false;

			if (tableDefaultAlign == null)
			{
				tableDefaultAlign = "center";
			}
			else if (tableDefaultAlign.Equals("left") || tableDefaultAlign.Equals("right"))
			{
				containsLeftOrRightAlign = true;
			}

			StringBuffer sb = new StringBuffer("");
			for (int i = 0; i < tableAlignColumns.size(); i++)
			{
				String align = (String)tableAlignColumns.get(i);
				align = align.ToLower();
				if (align.Equals("left") || align.Equals("right"))
				{
					containsLeftOrRightAlign = true;
				}
				sb.append(" " + (align));
			}

			// If there are not left or right, returns the default align with the attribute
			if (!containsLeftOrRightAlign)
				return "";

			String result = sb.toString();
			result = result.Trim();
			if ("".Equals(result))
			{
				return " columnalign='" + tableDefaultAlign + "'";
			}

			return " columnalign='" + result + "'";
		}

		/// <summary>
		/// Places a grouping character above or below its e. The defaults are &amp;UnderBrace; and
		/// a position under the base, and any pos value other than "top" also places it under. The
		/// e is written first because munder and mover take the base before the script.
		/// </summary>
		private static void loadGroupChr(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{
			MathMLStyle m = parentStyle.getCopy();

			// parse groupChrPr
			String chr = "&UnderBrace;";
			String pos = "under";
			XML groupChrPr = getChild(node, "groupChrPr");
			if (groupChrPr != null)
			{
				XML chrXML = getChild(groupChrPr, "chr");
				if (chrXML != null)
				{
					chr = chrXML.attribute("val");
				}
				XML posXML = getChild(groupChrPr, "pos");
				if (posXML != null)
				{
					pos = posXML.attribute("val");
				}
			}

			XML e = getChild(node, "e");

			if (pos.Equals("top"))
			{
				sb.append(addTabs(tabIndex) + "<mover>\n");
				loadNode(e, sb, tabIndex + 1, null, m);
				sb.append(addTabs(tabIndex + 1) + "<mo>" + chr + "</mo>\n");
				sb.append(addTabs(tabIndex) + "</mover>\n");
			}
			else
			{
				sb.append(addTabs(tabIndex) + "<munder>\n");
				loadNode(e, sb, tabIndex + 1, null, m);
				sb.append(addTabs(tabIndex + 1) + "<mo>" + chr + "</mo>\n");
				sb.append(addTabs(tabIndex) + "</munder>\n");
			}
		}

		/// <summary>
		/// Writes the base, then the limit, as munder requires. A missing e or lim is skipped by
		/// loadNode and leaves munder with fewer children.
		/// </summary>
		private static void loadLimlow(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{
			MathMLStyle m = parentStyle.getCopy();

			XML e = getChild(node, "e");
			XML lim = getChild(node, "lim");

			sb.append(addTabs(tabIndex) + "<munder>\n");
			loadNode(e, sb, tabIndex + 1, null, m);
			loadNode(lim, sb, tabIndex + 1, null, m);
			sb.append(addTabs(tabIndex) + "</munder>\n");

		}

		/// <summary>
		/// Same as loadLimlow but with mover, so the limit is drawn above the base.
		/// </summary>
		private static void loadLimUpp(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{
			MathMLStyle m = parentStyle.getCopy();

			XML e = getChild(node, "e");
			XML lim = getChild(node, "lim");

			sb.append(addTabs(tabIndex) + "<mover>\n");
			loadNode(e, sb, tabIndex + 1, null, m);
			loadNode(lim, sb, tabIndex + 1, null, m);
			sb.append(addTabs(tabIndex) + "</mover>\n");
		}

		/// <summary>
		/// Accent over the base. &amp;Hat; is used when accPr or its chr is absent.
		/// </summary>
		private static void loadAccent(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{
			MathMLStyle m = parentStyle.getCopy();

			XML e = getChild(node, "e");

			XML accPr = getChild(node, "accPr");
			String chr = "&Hat;";
			if (accPr != null)
			{
				XML chrXML = getChild(accPr, "chr");
				if (chrXML != null)
				{
					chr = chrXML.attribute("val");
				}
			}

			sb.append(addTabs(tabIndex) + "<mover>\n");
			loadNode(e, sb, tabIndex + 1, null, m);
			sb.append(addTabs(tabIndex + 1) + "<mo accent='true'>" + chr + "</mo>\n");
			sb.append(addTabs(tabIndex) + "</mover>\n");
		}

		/// <summary>
		/// The bar defaults to top when barPr or its pos is absent; getChild returns null for a
		/// null barPr, so a missing barPr is tolerated. Only pos "top" keeps mover, and any other
		/// value gives munder. The character is always a macron marked as an accent.
		/// </summary>
		private static void loadBar(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{
			MathMLStyle m = parentStyle.getCopy();

			// parse barPr
			bool isTop = true;
			XML barPr = getChild(node, "barPr");
			XML pos = getChild(barPr, "pos");
			if (pos != null)
			{
				String posVal = pos.attribute("val");
				isTop = "top".Equals(posVal);
			}

			XML e = getChild(node, "e");

			if (isTop)
			{
				sb.append(addTabs(tabIndex) + "<mover>\n");
			}
			else
			{
				sb.append(addTabs(tabIndex) + "<munder>\n");
			}
			loadNode(e, sb, tabIndex + 1, null, m);
			sb.append(addTabs(tabIndex + 1) + "<mo accent='true'>&macr;</mo>\n");
			if (isTop)
			{
				sb.append(addTabs(tabIndex) + "</mover>\n");
			}
			else
			{
				sb.append(addTabs(tabIndex) + "</munder>\n");
			}
		}

		/// <summary>
		/// Renders an n-ary operator with its limits as a bare mo or as the script element chosen
		/// by getTagSubSup, followed by its e. The whole construct is wrapped in an mrow when e has
		/// content and the nary is not a direct child of omath. Example: an integral with both
		/// limits and undOvr, inside a num, gives mrow containing munderover(mo, sub, sup) and then
		/// the e.
		/// </summary>
		private static void loadNary(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{
			MathMLStyle m = parentStyle.getCopy();

			bool subSup = false;
			bool hideSub = false;
			bool hideSup = false;

			XML naryPr = getChild(node, "naryPr");

			// parse chr
			XML chr = getChild(naryPr, "chr");
			// Without a chr the operator is rendered as an integral.
			String chrType = "&int;";
			if (chr != null)
			{
				chrType = chr.attribute("val");
			}
			// parse limLoc: subSup | undOvr
			/*
			 * The subSup option 'places sub and superscripts to the right of
			 * the operator. The undOvr option places sub and superscripts above and below the operator.
			 */
			XML limLoc = getChild(naryPr, "limLoc");
			if (limLoc != null)
			{
				// Any limLoc value other than subSup, such as undOvr, puts the limits under and
				// over the operator.
				subSup = limLoc.attribute("val").Equals("subSup");
			}
			// parse superscript visibility: supHide | supShow
			XML supHide = getChild(naryPr, "supHide");
			if (supHide != null)
			{
				String val = supHide.attribute("val");
				if (val != null)
				{
					// Only the value "on" hides the superscript; other values, or a missing val,
					// keep it.
					hideSup = val.Equals("on");
				}
			}
			// parse subscript visibility: subHide | subShow
			XML subHide = getChild(naryPr, "subHide");
			if (subHide != null)
			{
				String val = subHide.attribute("val");
				if (val != null)
				{
					hideSub = val.Equals("on");
				}
			}

			XML e = getChild(node, "e");
			XML sub = getChild(node, "sub");
			XML sup = getChild(node, "sup");

			// Nary expression and nary without content
			StringBuffer tmpSb = new StringBuffer("");
			// e is rendered here only to test whether it is empty. The scratch output is
			// discarded, and e is rendered again into sb after the operator.
			loadNode(e, tmpSb, tabIndex + 1, null, m);
			bool isNaryExp = false;
			String tmp = tmpSb.toString();
			tmp = StringUtil.trim(tmp);
			isNaryExp = !tmp.Equals("");
			if (isNaryExp)
			{
				// Check if it is directly inside the math node
				XML outerNode = node.parent();
				// Directly under omath the mrow is left out, so the operator and its e become
				// siblings inside math.
				if (outerNode != null)
				{
					String outerTag = outerNode.localName().ToLower();
					if ("omath".Equals(outerTag))
					{
						isNaryExp = false;
					}
				}
			}
			int extraTab = 0;
			if (isNaryExp)
			{
				sb.append(addTabs(tabIndex) + "<mrow>\n");
				extraTab = 1;
			}

			// Hiding both limits leaves a bare mo, which also avoids the empty tag name that
			// getTagSubSup returns in that case.
			if (hideSub && hideSup)
			{
				sb.append(addTabs(tabIndex + extraTab) + "<mo>" + chrType + "</mo>\n");
			}
			else
			{
				sb.append(addTabs(tabIndex + extraTab) + "<" + getTagSubSup(subSup, hideSub, hideSup) + ">\n");

				sb.append(addTabs(tabIndex + extraTab + 1) + "<mo>" + chrType + "</mo>\n");
				// Sub is written before sup, the child order msubsup and munderover expect.
				if (!hideSub)
				{
					loadNode(sub, sb, tabIndex + extraTab + 1, null, m);
				}
				if (!hideSup)
				{
					loadNode(sup, sb, tabIndex + extraTab + 1, null, m);
				}

				sb.append(addTabs(tabIndex + extraTab) + "</" + getTagSubSup(subSup, hideSub, hideSup) + ">\n");
			}

			loadNode(e, sb, tabIndex + extraTab, null, m);

			if (isNaryExp)
			{
				sb.append(addTabs(tabIndex) + "</mrow>\n");
			}
		}

		/// <summary>
		/// Chooses the script element for nary limits. Example: subSup with hideSup gives "msub",
		/// and undOvr with hideSub gives "mover". Both hidden returns an empty string, a case
		/// loadNary handles before calling.
		/// </summary>
		private static String getTagSubSup(bool subsup, bool hideSub, bool hideSup)
		{
			if (subsup)
			{
				if (!hideSub && !hideSup)
				{
					return "msubsup";
				}
				if (!hideSub)
				{
					return "msub";
				}
				if (!hideSup)
				{
					return "msup";
				}
			}
			else
			{
				if (!hideSub && !hideSup)
				{
					return "munderover";
				}
				if (!hideSub)
				{
					return "munder";
				}
				if (!hideSup)
				{
					return "mover";
				}
			}
			return "";
		}

		/// <summary>
		/// A run copies the parent style and applies its rPr formatting to the copy. It then
		/// renders the first non-rPr child, usually t, with the copy as style and the unchanged
		/// parent as parentStyle; that pairing lets addStyleInfo detect a change. Only that one
		/// child is rendered.
		/// </summary>
		private static void loadR(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{
			MathMLStyle m = parentStyle.getCopy();

			// Is there a <rPr> inside that contains formatting rules?
			XML node1 = getChild(node, "rPr");

			if (node1 != null)
			{
				loadStyleFromRunNode(node1, m);
			}

			XML node2 = getChildExcept(node, "rPr");
			loadNode(node2, sb, tabIndex, m, parentStyle);
		}

		/// <summary>
		/// Maps run properties onto style. The value of the "scr" element (held in sty) selects the
		/// mathvariant, with "roman" mapped to normal. The value of the "sty" element (held in scr)
		/// sets italic and bold: p neither, i italic, b bold, bi both. Unrecognised values leave
		/// style unchanged.
		/// </summary>
		private static void loadStyleFromRunNode(XML node1, MathMLStyle style)
		{
			XML scr = getChild(node1, "sty");
			XML sty = getChild(node1, "scr");

			String val;

			if (sty != null)
			{
				val = sty.attribute("val");

				if (val.Equals("monospace"))
				{
					style.setMathvariant("monospace");
				}
				else if (val.Equals("sans-serif"))
				{
					style.setMathvariant("sans-serif");
				}
				else if (val.Equals("double-struck"))
				{
					style.setMathvariant("double-struck");
				}
				else if (val.Equals("script"))
				{
					style.setMathvariant("script");
				}
				else if (val.Equals("fraktur"))
				{
					style.setMathvariant("fraktur");
				}
				else if (val.Equals("roman"))
				{
					style.setMathvariant("normal");
				}
			}

			if (scr != null)
			{
				val = scr.attribute("val");
				if (val.Equals("p"))
				{   // If romain text doesn't render as italic
					style.setItalic(false);
					style.setBold(false);
				}
				else if (val.Equals("i"))
				{ // If text is italic
					style.setItalic(true);
					style.setBold(false);
				}
				else if (val.Equals("b"))
				{ // If text is bold
					style.setItalic(false);
					style.setBold(true);
				}
				else if (val.Equals("bi"))
				{ // If text is italic and bold
					style.setItalic(true);
					style.setBold(true);
				}
			}
		}

		/// <summary>
		/// Serves num, den, e, sup and sub, and loadMSqrt calls it for deg. More than one child
		/// gets an mrow, and exactly one is rendered in place at the same indent. No children
		/// writes nothing, except under a parent named exactly sSub or sSup, where "&lt;mrow /&gt;"
		/// keeps the script slot filled.
		/// </summary>
		private static void loadMrow(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{
			MathMLStyle m = parentStyle.getCopy();

			// If the node has more childs need to be processed inside an <mrow>
			// element if not we can send the child node to generate the output
			if (node.children().Length > 1)
			{
				sb.append(addTabs(tabIndex) + "<mrow>\n");
				addChildren(node, sb, tabIndex + 1, null, m);

				sb.append(addTabs(tabIndex) + "</mrow>\n");
			}
			else
			{
				if (node.children().Length == 1)
				{
					addChildren(node, sb, tabIndex, null, m);
				}
				else
				{
					// Nothing to do, just ignore the empty <mrow> tag,
					// unless it is mrow inside <msub> or <msup> tags
					XML parent = node.parent();
					if (parent != null)
					{
						if ("sSub".Equals(parent.localName()) || "sSup".Equals(parent.localName()))
						{
							sb.append(addTabs(tabIndex) + "<mrow />\n");
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes numerator then denominator. The default type "bar" maps to no extra attribute.
		/// </summary>
		private static void loadMfrac(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{

			MathMLStyle m = parentStyle.getCopy();

			// parse fPr
			XML fPr = getChild(node, "fPr");
			String type = "bar";
			if (fPr != null)
			{
				XML typeXML = getChild(fPr, "type");
				if (typeXML != null)
				{
					type = typeXML.attribute("val");
				}
			}

			XML num = getChild(node, "num");
			XML den = getChild(node, "den");

			sb.append(addTabs(tabIndex) + "<mfrac" + insertFractionType(type) + ">\n");

			loadNode(num, sb, tabIndex + 1, null, m);
			loadNode(den, sb, tabIndex + 1, null, m);

			sb.append(addTabs(tabIndex) + "</mfrac>\n");
		}

		/// <summary>
		/// "lin" and "skw" become bevelled, and "noBar" becomes zero line thickness. "bar", null or
		/// any other value adds nothing.
		/// </summary>
		private static String insertFractionType(String typeValue)
		{
			if (typeValue == null)
				return "";

			if ("lin".Equals(typeValue) || "skw".Equals(typeValue))
			{
				return " bevelled='true'";
			}
			else if ("noBar".Equals(typeValue))
			{
				return " linethickness='0'";
			}
			return "";
		}

		/// <summary>
		/// degR is the first child of deg other than ctrlPr. In mroot the base is written before
		/// the index, as MathML orders them, and an empty base becomes an empty mrow. The msqrt
		/// path renders the children of e directly, without an mrow.
		/// </summary>
		private static void loadMSqrt(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{

			MathMLStyle m = parentStyle.getCopy();

			XML e = getChild(node, "e");
			XML deg = getChild(node, "deg");
			XML degR = null;
			if (deg != null)
			{
				degR = getChildExcept(deg, "ctrlPr");
			}

			// A root is written only when deg has content: runs, or an e holding them. An empty or
			// missing degree gives msqrt.
			if (degR != null)
			{ // It's root
				sb.append(addTabs(tabIndex) + "<mroot>\n");

				loadNodeWithDefault(e, sb, tabIndex + 1, null, m, "<mrow />");
				loadMrow(deg, sb, tabIndex + 1, null, m);

				sb.append(addTabs(tabIndex) + "</mroot>\n");
			}
			else
			{
				sb.append(addTabs(tabIndex) + "<msqrt>\n");

				addChildren(e, sb, tabIndex + 1, null, m);

				sb.append(addTabs(tabIndex) + "</msqrt>\n");
			}

		}

		/// <summary>
		/// The base and the superscript each default to "&lt;mrow /&gt;", so msup always gets two
		/// children.
		/// </summary>
		private static void loadMSup(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{

			MathMLStyle m = parentStyle.getCopy();

			XML e = getChild(node, "e");
			XML sup = getChild(node, "sup");

			sb.append(addTabs(tabIndex) + "<msup>\n");

			loadNodeWithDefault(e, sb, tabIndex + 1, null, m, "<mrow />");
			loadNodeWithDefault(sup, sb, tabIndex + 1, null, m, "<mrow />");

			sb.append(addTabs(tabIndex) + "</msup>\n");
		}

		/// <summary>
		/// Same as loadMSup with a subscript: the base comes first and both slots default to an
		/// empty mrow.
		/// </summary>
		private static void loadMSub(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{

			MathMLStyle m = parentStyle.getCopy();

			XML e = getChild(node, "e");
			XML sub = getChild(node, "sub");

			sb.append(addTabs(tabIndex) + "<msub>\n");
			loadNodeWithDefault(e, sb, tabIndex + 1, null, m, "<mrow />");
			loadNodeWithDefault(sub, sb, tabIndex + 1, null, m, "<mrow />");
			sb.append(addTabs(tabIndex) + "</msub>\n");
		}

		/// <summary>
		/// Children are written in the order base, sub, sup, each defaulting to an empty mrow,
		/// giving msubsup its three children.
		/// </summary>
		private static void loadMSubsup(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{

			MathMLStyle m = parentStyle.getCopy();

			sb.append(addTabs(tabIndex) + "<msubsup>\n");
			XML e = getChild(node, "e");
			XML sub = getChild(node, "sub");
			XML sup = getChild(node, "sup");
			loadNodeWithDefault(e, sb, tabIndex + 1, null, m, "<mrow />");
			loadNodeWithDefault(sub, sb, tabIndex + 1, null, m, "<mrow />");
			loadNodeWithDefault(sup, sb, tabIndex + 1, null, m, "<mrow />");
			sb.append(addTabs(tabIndex) + "</msubsup>\n");

		}

		/// <summary>
		/// Pre-scripts: the base comes first, then the mprescripts marker, then sub and sup.
		/// Example: an sPre with sub 1 and sup 2 on X writes X, mprescripts, 1, 2, which places the
		/// scripts before X.
		/// </summary>
		private static void loadMSpre(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{

			MathMLStyle m = parentStyle.getCopy();

			sb.append(addTabs(tabIndex) + "<mmultiscripts>\n");
			XML e = getChild(node, "e");
			XML sub = getChild(node, "sub");
			XML sup = getChild(node, "sup");
			loadNodeWithDefault(e, sb, tabIndex + 1, null, m, "<mrow />");
			sb.append(addTabs(tabIndex + 1) + "<mprescripts/>\n");
			loadNodeWithDefault(sub, sb, tabIndex + 1, null, m, "<mrow />");
			loadNodeWithDefault(sup, sb, tabIndex + 1, null, m, "<mrow />");
			sb.append(addTabs(tabIndex) + "</mmultiscripts>\n");

		}

		/// <summary>
		/// Delimiters default to "(", ")" and "|". Each e is one fenced item, and the separators
		/// attribute is written only for two or more items. A d without any e writes nothing, not
		/// even empty fences.
		/// </summary>
		private static void loadMfenced(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{
			MathMLStyle m = parentStyle.getCopy();

			String open = "(";
			String close = ")";
			String separators = "|";

			XML dPr = getChild(node, "dPr");

			if (dPr != null)
			{

				XML begChr = getChild(dPr, "begChr");
				XML endChr = getChild(dPr, "endChr");
				XML sepChr = getChild(dPr, "sepChr");

				if (begChr != null)
				{
					open = begChr.attribute("val");
				}
				if (endChr != null)
				{
					close = endChr.attribute("val");
				}
				if (sepChr != null)
				{
					separators = sepChr.attribute("val");
				}
			}

			List list = getChildren(node, "e");

			if (list != null && (list.size() > 0))
			{

				String separatorsStr = "";

				if (list.size() > 1)
				{
					separatorsStr = " separators='" + separators + "'";
				}

				sb.append(addTabs(tabIndex) + "<mfenced open='" + open + "' close='" + close + "'" + separatorsStr + ">\n");

				for (int i = 0; i < list.size(); i++)
				{
					XML child = (XML)list.get(i);
					loadNode(child, sb, tabIndex + 1, null, m);
				}

				sb.append(addTabs(tabIndex) + "</mfenced>\n");
			}
		}

		/// <summary>
		/// Function application: an mrow holding the children of fName, then a fixed-width mspace
		/// and the children of e when e exists.
		/// </summary>
		private static void loadFunction(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{

			MathMLStyle m = parentStyle.getCopy();

			sb.append(addTabs(tabIndex) + "<mrow>\n");

			XML fName = getChild(node, "fName");
			XML e = getChild(node, "e");

			addChildren(fName, sb, tabIndex + 1, null, m);

			if (e != null)
			{
				sb.append(addTabs(tabIndex + 1) + "<mspace width='3'></mspace>\n");
				addChildren(e, sb, tabIndex + 1, null, m);
			}

			sb.append(addTabs(tabIndex) + "</mrow>\n");
		}

		/// <summary>
		/// Returns the first direct child with exactly this local name; the match is
		/// case-sensitive. A null parent or no match gives null.
		/// </summary>
		private static XML getChild(XML parent, String name)
		{
			if (parent == null) return null;
			for (int j = 0; j < parent.children().Length; j++)
			{
				XML child = parent.children()[j];
				if (child.localName() != null && (child.localName().Equals(name)))
				{
					return child;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the first named child whose local name differs from name; text nodes are
		/// skipped. It finds the content of r and of deg.
		/// </summary>
		private static XML getChildExcept(XML parent, String name)
		{
			for (int j = 0; j < parent.children().Length; j++)
			{
				XML child = parent.children()[j];
				if (child.localName() != null && (!child.localName().Equals(name)))
				{
					return child;
				}
			}
			return null;
		}

		/// <summary>
		/// Collects all direct children with this local name, in document order; the list is empty
		/// when there are none.
		/// </summary>
		private static List getChildren(XML parent, String name)
		{
			List list = new ArrayList();
			for (int j = 0; j < parent.children().Length; j++)
			{
				XML child = parent.children()[j];
				if (child.localName() != null && (child.localName().Equals(name)))
				{
					list.add(child);
				}
			}
			return list;
		}

		/// <summary>
		/// A t whose space attribute is "preserve" is escaped and written as one mtext, keeping its
		/// spaces. Otherwise the text goes to processText for classification. Only the first child
		/// node's text is read, and an empty t writes nothing.
		/// </summary>
		private static void loadMtext(XML node, StringBuffer sb, int tabIndex, MathMLStyle style, MathMLStyle parentStyle)
		{

			bool preserve = false;
			String space = node.attribute("space");
			if (space != null && "preserve".Equals(space))
			{
				preserve = true;
			}

			if (node.children().Length == 0)
				return;

			String text = node.children()[0].toString();

			if (text == null || text.Length == 0)
				return;

			if (preserve)
			{
				text = StringUtil.xmlescape(text);
				sb.append(addTabs(tabIndex)
					+ "<mtext" + addStyleInfo(style, parentStyle) + ">"
					+ text + "</mtext>\n");

			}
			else
			{
				List list = splitTextByOperators(text);
				if (list.size() == 1)
				{
					String s = (String)list.get(0);
					processText(s, sb, tabIndex, style, parentStyle);
				}
				else
				{
					sb.append(addTabs(tabIndex) + "<mrow>\n");
					for (int i = 0; i < list.size(); i++)
					{
						String s = (String)list.get(i);
						processText(s, sb, tabIndex + 1, style, parentStyle);
					}
					sb.append(addTabs(tabIndex) + "</mrow>\n");
				}
			}
		}

		private static List splitTextByOperators(String text)
		{
			List l = new ArrayList();
			l.add(text);
			return l;
		}

		private static bool verifyOperator(List list, String op)
		{
			for (int j = 0; j < list.size(); j++)
			{
				String s = (String)list.get(j);
				if (!s.Equals(op))
				{
					if (s.JavaIndexOf(op) > -1)
					{
						int idx = s.JavaIndexOf(op);

						String start = s.JavaSubstring(0, idx);
						String o = op;
						String end = s.JavaSubstring(idx + op.Length, s.Length);

						start = StringUtil.trim(start);
						end = StringUtil.trim(end);

						list.remove(j);

						if (!start.Equals(""))
						{
							list.add(j, start);
							j++;
						}

						list.add(j, o);
						j++;

						if (!end.Equals(""))
						{
							list.add(j, end);
						}
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Classifies one token after escaping and trimming. &amp;thinsp; is dropped. An integer
		/// becomes mn. An entity, "," or "/" becomes mo, as does a single character above 127. Text
		/// with no mathvariant change becomes mi, and anything else becomes mtext. Example: "x" in
		/// an unstyled run gives &lt;mi&gt;x&lt;/mi&gt;, while in a run with "roman" it gives
		/// &lt;mtext mathvariant='normal'&gt;x&lt;/mtext&gt;. "12" stays mn even when styled,
		/// because the number test comes first.
		/// </summary>
		private static void processText(String text, StringBuffer sb, int tabIndex, MathMLStyle style,
			MathMLStyle parentStyle)
		{

			text = StringUtil.xmlescape(text);
			text = text.Trim();
			if (text.Length == 0)
				return;

			String styleInfo = addStyleInfo(style, parentStyle);

			// Ignore a no break space that was inputed by the user
			// between text that we consider like math text. This avoid break the
			// equation in two blocks.
			if (text.Equals("&thinsp;"))
			{
				;
			}
			else if (isNumber(text))
			{ // Number
				sb.append(addTabs(tabIndex) + "<mn"
					+ addStyleInfo(style, parentStyle) + ">"
					+ text
					+ "</mn>\n");
			}
			else if (isOperator(text))
			{ // Operator
				sb.append(addTabs(tabIndex) + "<mo"
					+ addStyleInfo(style, parentStyle) + ">"
					+ text
					+ "</mo>\n");
			}
			else if (text.Length == 1 && text[0] > 127)
			{
				// Operator
				sb.append(addTabs(tabIndex) + "<mo"
					+ addStyleInfo(style, parentStyle)
					+ addAccentInfo(text)
					+ ">"
					+ text
					+ "</mo>\n");
			}
			else if ("".Equals(styleInfo))
			{
				// Identifier
				sb.append(addTabs(tabIndex) + "<mi"
					+ addStyleInfo(style, parentStyle) + ">"
					+ text
					+ "</mi>\n");
			}
			else
			{
				// Default
				sb.append(addTabs(tabIndex) + "<mtext"
					+ addStyleInfo(style, parentStyle) + ">"
					+ text
					+ "</mtext>\n");
			}
		}

		/// <summary>
		/// Writes a mathvariant attribute only when style exists and its variant differs from the
		/// parent's. A null style, which most structural loaders pass, always gives an empty
		/// string. parentStyle must be non-null whenever style has a variant.
		/// </summary>
		private static String addStyleInfo(MathMLStyle style, MathMLStyle parentStyle)
		{
			if (style == null || style.getMathvariant() == null)
				return "";
			if (style.getMathvariant().Equals(parentStyle.getMathvariant()))
				return "";
			return " mathvariant='" + style.getMathvariant() + "'";
		}

		private static String addAccentInfo(String c)
		{
			if (c.Length > 1)
			{
				c = DictionaryMathML.changeCharForCode(c);
			}
			bool isAccent = false;
			if (!isAccent)
				return "";
			return " accent='true'";
		}

		/// <summary>
		/// Int32.Parse decides: "42" and "-3" count as numbers. "1.5", or a value outside the Int32
		/// range, throws and yields false, so such text becomes mi or mtext.
		/// </summary>
		private static bool isNumber(String text)
		{
			try
			{
				Int32.Parse(text);
				return true;
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Indentation only, four spaces per level; level 2 gives eight spaces.
		/// </summary>
		private static String addTabs(int level)
		{
			StringBuffer sb = new StringBuffer("");
			for (int i = 0; i < level; i++)
			{
				sb.append("    ");
			}
			return sb.toString();
		}

		/// <summary>
		/// Any token that starts with "&amp;" and ends with ";" counts as an operator, so entity
		/// tokens become mo. A lone "&amp;" does not qualify because its last character is not ";".
		/// </summary>
		private static bool isOperator(String text)
		{
			if (text.Length == 0)
				return false;
			if (text.JavaSubstring(0, 1).Equals("&") && text.JavaSubstring(text.Length - 1, text.Length).Equals(";"))
				return true;
			if (text.Equals(","))
				return true;
			if (text.Equals("/"))
				return true;
			return false;
		}

	}
}
