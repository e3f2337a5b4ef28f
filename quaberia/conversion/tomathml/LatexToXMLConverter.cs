/*
 * Turns a LaTeX string into a tree of XML nodes in two stages. First the string is rewritten: \$
 * and \# become placeholder tags, and backslash commands found in the symbol dictionaries become
 * Unicode characters. The result becomes the text of one child under a root node. process then
 * applies a fixed list of rules in order, each walking the whole tree and followed by a pass that
 * splices the children of nameless, textless nodes into their parent, so each rule sees only what
 * earlier rules left. printXML renders any such tree as indented markup.
 */
using System;
using System.Text;

using quaberia.common.util;
using quaberia.common.dict;

using quaberia.implspec;

using quaberia.conversion.tomathml.rules;

namespace quaberia.conversion.tomathml
{
	public class LatexToXMLConverter
	{
		/// <summary>
		/// The leading comma makes the first split element empty, so the placeholders are
		/// &lt;quaberiaEscChar1/&gt; for \$ and &lt;quaberiaEscChar2/&gt; for \#. escCharsValue must
		/// keep the same positions.
		/// </summary>
		private static string escChars = ",\\$,\\#,"; // \\$-->$, \\#-->#
		/// <summary>
		/// Uses the same comma layout as escChars and holds the plain characters, which pair with
		/// the escaped forms by split position.
		/// </summary>
		private static string escCharsValue = ",$,#,";
		
		/// <summary>
		/// The names are wrapped in commas so that lookups with "," + name + "," match whole names
		/// only: sup finds ",sup,", but supset finds nothing.
		/// </summary>
		private static string noConversionChars = ",sup,inf,";
		/// <summary>
		/// changeToUnicode leaves these commands as text because rules in process match \newline,
		/// \sfrac, \cfrac and \prescript literally; the check is a prefix test at the character
		/// after the backslash.
		/// </summary>
		private static string keyWords = "newline,sfrac,cfrac,prescript";
		
		
		public static XML process(string latex)
		{
			// \$ and \# become placeholder tags first, so neither the $ delimiter rules nor the
			// backslash scan in changeToUnicode sees them.
			latex = escapeChars(latex);
			latex = changeToUnicode(latex);
			
			// The whole input starts as the text of a single child that has only text; the rules
			// below split it into named nodes.
			XML root = new XML();
			root.setName("root");
			XML latexNode = new XML();
			XMLUtils.xmlSetText(latexNode, latex);
			root.appendChild(latexNode);
			
			// Every rule walks the whole tree, so order decides what each rule sees. Comments run
			// to a newline, so they are matched before the ReplaceRules below that take newline
			// strings.
			processRule(root, new LatexRule("comment", "%", "\n", 0, 0, false, null));
			processRule(root, new ReplaceRule("\\newline", "\n\n", null));
			
			processRule(root, new ReplaceRule(" ", "\n", null));
			
			processRule(root, new LatexRule("limits", "\\limits", null, 0, 0, false, null));
			processRule(root, new LatexRule("nolimits", "\\nolimits", null, 0, 0, false, null));
			processRule(root, new MultiValueReplaceRule("func", DictionaryFunctions.getLatexFunctions(), DictionaryFunctions.getReplaceLatexFunctions(), null));
			
			processRule(root, new LatexRule("document", "\\begin{document}", "\\end{document}", 0, 0, false, null));
			processRule(root, new LatexRule("documentclass", "\\documentclass", null, 1, 1, false, null));
			processRule(root, new LatexRule("documentclass", "\\documentclass", null, 0, 1, false, null));

			processRule(root, new LatexRule("mathdisplay", "$$", "$$", 0, 0, false, null));
			processRule(root, new LatexRule("mathdisplay", "\\[", "\\]", 0, 0, false, null));
			processRule(root, new LatexRule("mathdisplay", "\\begin{displaymath}", "\\end{displaymath}", 0, 0, false, null));
			
			processRule(root, new LatexRule("mathdisplaylabel", "\\begin{equation}", "\\end{equation}", 0, 0, false, null));
			processRule(root, new LatexRule("mathinline", "$", "$", 0, 0, false, null));
			processRule(root, new LatexRule("mathinline", "\\(", "\\)", 0, 0, false, null));
			processRule(root, new LatexRule("mathinline", "\\begin{math}", "\\end{math}", 0, 0, false, null));
			
			// text layout - input is plain text
			processRule(root, new LatexRule("textnormal", "\\textnormal", null, 0, 1, true, null));
			processRule(root, new LatexRule("textrm", "\\textrm", null, 0, 1, true, null));
			processRule(root, new LatexRule("textit", "\\textit", null, 0, 1, true, null));
			processRule(root, new LatexRule("textbf", "\\textbf", null, 0, 1, true, null));
			processRule(root, new LatexRule("textbi", "\\textbi", null, 0, 1, true, null));
			processRule(root, new LatexRule("textsf", "\\textsf", null, 0, 1, true, null));
			processRule(root, new LatexRule("texttt", "\\texttt", null, 0, 1, true, null));
			processRule(root, new LatexRule("textcal", "\\textcal", null, 0, 1, true, null));
			processRule(root, new LatexRule("textfrak", "\\textfrak", null, 0, 1, true, null));
			processRule(root, new LatexRule("textbb", "\\textbb", null, 0, 1, true, null));
			processRule(root, new LatexRule("textscr", "\\textscr", null, 0, 1, true, null));
			
			// standard-text conversions
			processRule(root, new LatexRule("mbox", "\\mbox", null, 0, 1, true, null));
			processRule(root, new LatexRule("text", "\\text", null, 0, 1, true, null));
			processRule(root, new LatexRule("emph", "\\emph", null, 0, 1, true, null));
			
			// The placeholders from escapeChars are handled here, after the text-layout rules and
			// before the math-layout ones.
			processEscapeChars(root);
			
			// math layout - input is a mathematical expression
			processRule(root, new LatexRule("mathnormal", "\\mathnormal", null, 0, 1, true, null));
			processRule(root, new LatexRule("mathrm", "\\mathrm", null, 0, 1, true, null));
			processRule(root, new LatexRule("mathit", "\\mathit", null, 0, 1, true, null));
			// \mathbf is a prefix of \mathbfup, so the longer command has its own rule listed
			// first; both use the name mathbf.
			processRule(root, new LatexRule("mathbf", "\\mathbfup", null, 0, 1, true, null));
			processRule(root, new LatexRule("mathbf", "\\mathbf", null, 0, 1, true, null));
			processRule(root, new LatexRule("mathbi", "\\mathbi", null, 0, 1, true, null));
			processRule(root, new LatexRule("mathsf", "\\mathsf", null, 0, 1, true, null));
			processRule(root, new LatexRule("mathtt", "\\mathtt", null, 0, 1, true, null));
			processRule(root, new LatexRule("mathfrak", "\\mathfrak", null, 0, 1, true, null));
			processRule(root, new LatexRule("mathcal", "\\mathcal", null, 0, 1, true, null));
			processRule(root, new LatexRule("mathbb", "\\mathbb", null, 0, 1, true, null));
			processRule(root, new LatexRule("mathscr", "\\mathscr", null, 0, 1, true, null));
			
			// spacing
			processRule(root, new LatexRule("newline", "\\\\", null, 0, 0, false, ",mathinline,mathdisplay,mathdisplaylabel,"));
			processRule(root, new LatexRule("newline", "\n\n", null, 0, 0, false, null));
			processRule(root, new LatexRule("newline", "\\newline", null, 0, 0, false, null));
			processRule(root, new LatexRule("space!", "\\!", null, 0, 0, false, null));
			processRule(root, new LatexRule("space,", "\\,", null, 0, 0, false, null));
			processRule(root, new ReplaceRule("", " ", ",mathinline,mathdisplay,mathdisplaylabel,"));
			processRule(root, new ReplaceRule("", "\t", ",mathinline,mathdisplay,mathdisplaylabel,"));
			processRule(root, new ReplaceRule("#", "\\#", ",mathinline,mathdisplay,mathdisplaylabel,"));
			
			// brace
			processRule(root, new LatexRule("overbrace", "\\overbrace", null, 0, 1, true, null));
			processRule(root, new LatexRule("overbracket", "\\overbracket", null, 0, 1, true, null));
			processRule(root, new LatexRule("vec", "\\vec", null, 0, 1, true, null));
			processRule(root, new LatexRule("dot", "\\dot", null, 0, 1, true, null));
			processRule(root, new LatexRule("bar", "\\bar", null, 0, 1, true, null));
			processRule(root, new LatexRule("underbrace", "\\underbrace", null, 0, 1, true, null));
			processRule(root, new LatexRule("underbracket", "\\underbracket", null, 0, 1, true, null));
			processRule(root, new LatexRule("underline", "\\underline", null, 0, 1, true, null));
			processRule(root, new LatexRule("sup", "^", null, 0, 1, false, null));
			processRule(root, new LatexRule("sub", "_", null, 0, 1, false, null));
			processRule(root, new LatexRule("prescripttag", "\\prescript", null, 0, 3, true, null));
			
			// mtable
			processRule(root, new LatexRule("array", "\\begin{array}", "\\end{array}", 0, 0, false, null));
			processRule(root, new LatexRule("smallmatrix", "\\begin{smallmatrix}", "\\end{smallmatrix}", 0, 0, false, null));
			processRule(root, new LatexRule("matrix", "\\begin{matrix*}", "\\end{matrix*}", 0, 0, false, null));
			processRule(root, new LatexRule("matrix", "\\begin{pmatrix*}", "\\end{pmatrix*}", 0, 0, false, null));
			processRule(root, new LatexRule("bmatrix", "\\begin{bmatrix*}", "\\end{bmatrix*}", 0, 0, false, null));
			processRule(root, new LatexRule("Bmatrix", "\\begin{Bmatrix*}", "\\end{Bmatrix*}", 0, 0, false, null));
			processRule(root, new LatexRule("vmatrix", "\\begin{vmatrix*}", "\\end{vmatrix*}", 0, 0, false, null));
			processRule(root, new LatexRule("Vmatrix", "\\begin{Vmatrix*}", "\\end{Vmatrix*}", 0, 0, false, null));

			// read first param
			processRule(root, new InsideFirstParamRule("array", "{", null));
			processRule(root, new InsideFirstParamRule("matrix", "[", null));
			processRule(root, new InsideFirstParamRule("bmatrix", "[", null));
			processRule(root, new InsideFirstParamRule("Bmatrix", "[", null));
			processRule(root, new InsideFirstParamRule("vmatrix", "[", null));
			processRule(root, new InsideFirstParamRule("Vmatrix", "[", null));
			
			processRule(root, new LatexRule("matrix", "\\begin{matrix}", "\\end{matrix}", 0, 0, false, null));
			processRule(root, new LatexRule("matrix", "\\begin{pmatrix}", "\\end{pmatrix}", 0, 0, false, null));
			processRule(root, new LatexRule("bmatrix", "\\begin{bmatrix}", "\\end{bmatrix}", 0, 0, false, null));
			processRule(root, new LatexRule("Bmatrix", "\\begin{Bmatrix}", "\\end{Bmatrix}", 0, 0, false, null));
			processRule(root, new LatexRule("vmatrix", "\\begin{vmatrix}", "\\end{vmatrix}", 0, 0, false, null));
			processRule(root, new LatexRule("Vmatrix", "\\begin{Vmatrix}", "\\end{Vmatrix}", 0, 0, false, null));
			processRule(root, new LatexRule("case", "\\begin{cases}", "\\end{cases}", 0, 0, false, null));
			processRule(root, new LatexRule("textcolor", "\\textcolor", null, 0, 2, true, null));
			
			// mo: fences
			processRule(root, new LatexRule("mfence1", "\\{", null, 0, 0, false, null));
			processRule(root, new LatexRule("mfence2", "\\}", null, 0, 0, false, null));
			processRule(root, new LatexRule("mfence3", "\\|", null, 0, 0, false, null));
			processRule(root, new LatexRule("mfencedleft", "\\left", null, 0, 1, false, null));
			processRule(root, new LatexRule("mfencedleft", "\\left", null, 0, 1, false, null));
			processRule(root, new LatexRule("mfencedright", "\\right", null, 0, 1, false, null));
			// Runs once every \left and \right has become an mfencedleft or mfencedright node.
			processRule(root, new BuildTableRule());

			// mroot
			processRule(root, new LatexRule("msqrt", "\\sqrt", null, 0, 1, true, null));
			processRule(root, new LatexRule("mroot", "\\sqrt", null, 1, 1, true, null));
			
			// mphantom
			processRule(root, new LatexRule("mphantom", "\\phantom", null, 0, 1, true, null));
			
			// mfrac
			processRule(root, new LatexRule("frac", "\\frac", null, 0, 2, true, null));
			processRule(root, new LatexRule("sfrac", "\\sfrac", null, 0, 2, true, null));
			processRule(root, new LatexRule("cfrac", "\\cfrac", null, 0, 2, true, null));
			processRule(root, new LatexRule("binom", "\\binom", null, 0, 2, true, null));
			
			// mrow
			processRule(root, new LatexRule("mrow", "{", "}", 0, 0, false, ",mathinline,mathdisplay,mathdisplaylabel,"));
			
			// mo
			processRule(root, new MultiValueReplaceRule("mo", DictionaryOperators.getAllOperators().Split(';'), null, ",mathinline,mathdisplay,mathdisplaylabel,"));
			
			processRule(root, new FindBaseRule());
			processRule(root, new EncodingRule());
			
			return root;
		}
		
		/// <summary>
		/// Walks the four split positions of escChars, of which the first and last are empty. For
		/// each index i it adds two ReplaceRules for the tag &lt;quaberiaEscChar i/&gt;: first one
		/// carrying escCharsValue[i] together with the math scope list, then an unscoped one
		/// carrying escChars[i].
		/// </summary>
		private static void processEscapeChars(XML root)
		{
			String[] escChars_array = escChars.Split(',');
			String[] escCharsValue_array = escCharsValue.Split(',');
			for (int i = 0; i < escChars_array.Length; i++)
			{
				processRule(root, new ReplaceRule(escCharsValue_array[i], "<quaberiaEscChar" + i + "/>", ",mathinline,mathdisplay,mathdisplaylabel,"));
				processRule(root, new ReplaceRule(escChars_array[i], "<quaberiaEscChar" + i + "/>", null));
			}
		}
		
		/// <summary>
		/// Replaces each non-empty escChars entry with the tag for its split index and skips empty
		/// entries; for example, \$5 becomes &lt;quaberiaEscChar1/&gt;5.
		/// </summary>
		private static string escapeChars(String latex)
		{
			String[] escChars_array = escChars.Split(',');
			for (int i = 0; i < escChars_array.Length; i++)
			{
				String strTemp = escChars_array[i];
				if (strTemp != null && strTemp.Length > 0)
					latex = StringUtil.replace(latex, strTemp, "<quaberiaEscChar" + i + "/>");
			}
			return latex;
		}
		
		/// <summary>
		/// Applies the rule across the tree from node down, then flattens nameless, textless nodes
		/// before the next rule runs.
		/// </summary>
		private static void processRule(XML node, AbstractRule rule)
		{
			processRuleForNode(node, rule);
			removeNullNodeswithChildren(node);
		}
		
		/// <summary>
		/// Pre-order walk: the children are read after processNode, so nodes the rule has just made
		/// under node are also visited and processed.
		/// </summary>
		private static void  processRuleForNode(XML node, AbstractRule rule)
		{
			rule.processNode(node);
			XML[] children = node.children();
			for (int i = 0; i < children.Length; i++)
			{
				processRuleForNode(children[i], rule);
			}
		}
		
		/// <summary>
		/// Replaces each child that has neither a name nor text with that child's own children, in
		/// place and in order; root itself is never checked.
		/// </summary>
		private static void removeNullNodeswithChildren(XML root)
		{
			XML[] children = root.children();
			for (int i = 0; i < children.Length; i++)
			{
				XML node = children[i];
				if (node.name() == null && node.text() == null)
				{
					XML[] nodeChildren = node.children();
					for (int j = 0; j < nodeChildren.Length; j++)
					{
						// Inserting directly after node from the last child back leaves the
						// children in their original order: a, b, c go in as c, then b, then a.
						root.insertChildAfter(node, nodeChildren[nodeChildren.Length - 1 - j]);
					}
					
					XMLUtils.xmlDeleteChild(root, i);
					// Stepping back makes the loop check the first spliced child next, so nested
					// nameless nodes are flattened too.
					i--;
					children = root.children();
				}
				else
				{
					removeNullNodeswithChildren(node);
				}
			}
		}
		
		/// <summary>
		/// For each backslash, looks for three candidate matches starting at the next character.
		/// These are a LaTeX dictionary symbol, a macro from the StaticInfo LaTeX list that maps to
		/// its MathML counterpart, and a MathML dictionary name. The backslash and the longest
		/// match are replaced by a character. Commands in keyWords and names in noConversionChars
		/// are left alone.
		/// </summary>
		public static String changeToUnicode(String latex)
		{
			int i = -1;
			String[] keyWord = keyWords.Split(',');
			// Math.Max covers the starting value of -1; each later search begins at i, just past
			// the last backslash or inside the last replacement.
			while ((i = latex.IndexOf("\\", Math.Max(i, 0))) > -1)
			{
				i++;
				bool isKeyWord = false;
				for (int kwi = 0; kwi < keyWord.Length; kwi++)
				{
					if (latex.IndexOf(keyWord[kwi], i) == i)
					{
						isKeyWord = true;
						break;
					}
				}
				if (isKeyWord)
				{
					// i already points past the backslash, so the next search moves on.
					continue;
				}
				
				String sRefChars = "";
				// Grows the command one character at a time while some LaTeX dictionary entry
				// starts with a backslash plus it, keeping the last prefix that passed. For
				// example, if no entry starts with \alpha+, then \alpha+1 tries a, al and so on up
				// to alpha, stops at alpha+, and keeps alpha.
				for (int j = i; j < latex.Length; j++)
				{
					if (j - i >= 1)
					{
						String sTest = latex.Substring(i, j - (i));
						if (!DictionaryLatex.hasSymbolsStartWith("\\" + sTest))
						{
							break;
						}
						sRefChars = sTest;
					}
				}
				// A prefix of an entry need not be an entry itself, so the match is dropped unless
				// it is an exact symbol that is not listed in noConversionChars.
				if (!DictionaryLatex.hasSymbol("\\" + sRefChars) || noConversionChars.IndexOf("," + sRefChars + ",") > - 1)
				{
					sRefChars = "";
				}
				
				String mathmlOperator0Code = "";
				int mathmlOperator0Index = -1; // to correspond with mathml operator
				// Among the macros that match exactly at i, the longest wins, with the first
				// taking a tie; its index is kept to find the MathML name at the same position of
				// the parallel list.
				String[] latexMacros = StaticInfo.convLatexToMathmlLatexSymbols.Split(',');
				for (int j = 0; j < latexMacros.Length; j++)
				{
					String latexMacro = latexMacros[j];
					if (latexMacro.Length == 0)
						continue;
					
					// don't replace subscripts or superscripts
					if (noConversionChars.IndexOf("," + latexMacro + ",") > -1)
						continue;
					
					if (latex.IndexOf(latexMacro, i) == i)
					{
						if (mathmlOperator0Code.Length < latexMacro.Length)
						{
							mathmlOperator0Code = latexMacro;
							mathmlOperator0Index = j;
						}
					}
				}
				
				String mathmlOperator1Code = "";
				// Uses the same prefix growth against the MathML dictionary, but without a
				// backslash and starting at two characters.
				for (int j = i; j < latex.Length; j++)
				{
					if (j - i >= 2)
					{
						String sTest = latex.Substring(i, j - (i));
						if (!DictionaryMathML.hasSymbolsStartWith(sTest))
						{
							break;
						}
						mathmlOperator1Code = sTest;
					}
				}
				if (!DictionaryMathML.hasSymbol(mathmlOperator1Code))
				{
					mathmlOperator1Code = "";
				}
				
				if (noConversionChars.IndexOf("," + mathmlOperator1Code + ",") > - 1)
				{
					mathmlOperator1Code = "";
				}
				
				// If nothing is found, the backslash stays and the search goes on.
				if (mathmlOperator1Code.Length == 0 && mathmlOperator0Code.Length == 0 && sRefChars.Length == 0)
					continue;
				
				else if (sRefChars.Length >= mathmlOperator0Code.Length && sRefChars.Length >= mathmlOperator1Code.Length)
				{
					String uniValue = DictionaryLatex.getUnicodeCharForCode("\\" + sRefChars);
					// Substring(0, i - 1) drops the backslash, so \alpha+1 becomes the symbol's
					// character followed by +1.
					latex = latex.Substring(0, (i - (1))) + uniValue + latex.Substring(i + sRefChars.Length, (latex.Length) - (i + sRefChars.Length));
				}
				else if (mathmlOperator0Code.Length > sRefChars.Length && mathmlOperator0Code.Length > mathmlOperator1Code.Length)
				{
					String[] mathmlMacros = StaticInfo.convLatexToMathmlMathMLSymbols.Split(',');
					// mathmlMacros[index] is the MathML name paired with the chosen LaTeX macro.
					String uniValue = DictionaryMathML.getChar(mathmlMacros[mathmlOperator0Index]);
					latex = latex.Substring(0, (i - (1))) + uniValue + latex.Substring(i + mathmlOperator0Code.Length, (latex.Length) - (i + mathmlOperator0Code.Length));
				}
				else if (mathmlOperator1Code.Length > sRefChars.Length && mathmlOperator1Code.Length > mathmlOperator0Code.Length)
				{
					String uniValue = DictionaryMathML.getChar(mathmlOperator1Code);
					latex = latex.Substring(0, (i - (1))) + uniValue + latex.Substring(i + mathmlOperator1Code.Length, (latex.Length) - (i + mathmlOperator1Code.Length));
				}
			}
			return latex;
		}
		
		/// <summary>
		/// Renders node as markup indented by one tab per level. A node with text goes on one line
		/// without its children, an empty node prints as an open and close pair, and any other node
		/// nests its children one level deeper.
		/// </summary>
		public static String printXML(XML node, int level)
		{
			StringBuilder buffer = new StringBuilder("");
			XML[] children = node.children();
			
			if (node.text() != null)
			{
				return StringUtil.addTabs(level) + "<" + node.name() + addAtrributes(node) + ">" + node.text() + "</" + node.name() + ">\n";
			}
			else if (children.Length == 0)
			{
				return StringUtil.addTabs(level) + "<" + node.name() + addAtrributes(node) + "></" + node.name() + ">\n";
			}
			else
			{
				buffer.Append(StringUtil.addTabs(level) + "<" + node.name() + addAtrributes(node) + ">\n");
				for (int i = 0; i < children.Length; i++)
				{
					buffer.Append(printXML(children[i], level + 1));
				}
				
				buffer.Append(StringUtil.addTabs(level) + "</" + node.name() + ">\n");
				return buffer.ToString();
			}
		}
		
		/// <summary>
		/// Builds the attribute list as name='value' pairs, each with a leading space, or returns
		/// an empty string when there are none.
		/// </summary>
		private static String addAtrributes(XML node)
		{
			String[] atts = node.attributes();
			if (atts.Length == 0)
				return "";
			
			StringBuilder buffer = new StringBuilder("");
			for (int i = 0; i < atts.Length; i++)
			{
				String att = atts[i];
				String value = node.attribute(att);
				buffer.Append(" " + att + "='" + value + "'");
			}
			return buffer.ToString();
		}
	}
}
