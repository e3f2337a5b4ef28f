/*
 * Converts a MathML string to LaTeX. Ampersands are escaped and the namespace is removed, then the
 * text is parsed into a bean tree using the shared settings. That tree is rendered by the LaTeX
 * dispatcher with a default style whose math mode comes from alwaysMathMode. The public static
 * flags and settings are shared by all callers and are read at conversion time. The output is then
 * tidied: runs of spaces are collapsed, and dollar signs directly inside display-math or equation
 * delimiters are removed.
 */
namespace quaberia.conversion
{
	using quaberia.common;
	using quaberia.common.util;
	using quaberia.common.mathml.beans;
	using quaberia.conversion.tolatex;
    using quaberia.implspec;

	public class ConvertFromMathMLToLatex
	{
		public static bool generateArraysForMatrix = false;
		public static bool alwaysMathMode = false;

		public static MathMLSettings settings = new MathMLSettings();

		public static string convertToLatex(string mathml)
		{
			XML.ignoreWhitespace = false;
			XML.prettyPrinting = false;
			return process(mathml);
		}

		private static string process(string mathml)
		{
			// Every "&" is replaced, including one that already starts an entity, so "&lt;"
			// becomes "&amp;lt;".
			mathml = quaberia.common.util.StringUtil.replace(mathml, "&", "&amp;");
			mathml = MathMLUtil.removeNamespace(mathml);
			MathMLBean rootBean = (MathMLBean)CreateBeansFromMathML.createBeanStructure(mathml, settings);
			return convertToLatexFromBeans(rootBean);
		}

		/// <summary>
		/// Convert latex from MathML beans.
		/// </summary>
		/// <param name="rootBean"> MathMLBean object of root node </param>
		/// <returns> converted latex </returns>
		public static string convertToLatexFromBeans(MathMLBean rootBean)
		{
			LatexDefaultStyle lStyle = new LatexDefaultStyle();
			lStyle.setMathMode(alwaysMathMode);
			string latex = LatexDispatch.process(rootBean, lStyle);
			// The replacement repeats until no double space remains, so four spaces shrink to two,
			// then to one.
			while (System.StringEx.JavaIndexOf(latex, "  ") > -1)
			{
				latex = quaberia.common.util.StringUtil.replace(latex, "  ", " ");
			}
			latex = quaberia.common.util.StringUtil.replace(latex, "\\[$", "\\[");
			latex = quaberia.common.util.StringUtil.replace(latex, "$\\]", "\\]");
			latex = quaberia.common.util.StringUtil.replace(latex, "\\begin{equation}$", "\\begin{equation}");
			latex = quaberia.common.util.StringUtil.replace(latex, "$\\end{equation}", "\\end{equation}");
			return latex;
		}
	}
}
