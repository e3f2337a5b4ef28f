using System;

namespace quaberia.conversion.managers
{

	/// <summary>
	/// Class which manages the 'sgroup' bean. Provided methods are :
	/// 1) Latex conversion
	/// 2) Omml conversion
	/// </summary>
	public class SGroupBeanManager
	{
		/// <summary>
		/// This bean produces no output. Both conversions always return an empty string.
		/// </summary>
		public static System.String processToLatex(quaberia.common.mathml.beans.MathMLBean bean, quaberia.conversion.tolatex.LatexDefaultStyle lStyle)
		{
			return "";
		}

		public static System.String processToOmml(quaberia.common.mathml.beans.MathMLBean bean, int level, quaberia.conversion.omml.ParentToChildrenInfo info)
		{
			return "";
		}
	}
}
