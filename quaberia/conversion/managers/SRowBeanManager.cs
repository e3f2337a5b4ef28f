using System;
using quaberia.common.mathml.beans;
using quaberia.conversion.omml;
using quaberia.conversion.tolatex;

namespace quaberia.conversion.managers {
	/// <summary>
	/// Conversion hooks for this bean type. Both return an empty string for any input.
	/// </summary>
	public class SRowBeanManager {
		/**
		 * Converting from MathML to Latex
		 * @param bean
		 * @param lStyle
		 * @return
		 */
		public static String processToLatex (MathMLBean bean, LatexDefaultStyle lStyle) {
			return "";
		}

		/**
		 * Converting from MathML to Omml
		 * @param bean
		 * @param level
		 * @param info
		 * @return
		 */
		public static String processToOmml (MathMLBean bean, int level, ParentToChildrenInfo info) {
			return "";
		}
	}
}
