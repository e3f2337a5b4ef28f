using quaberia.common.mathml.beans;

namespace quaberia.conversion.managers
{
    /// <summary>
    /// This Class implements the conversion of a StackBean into another format.
    ///
    /// @since QuabeRia 7.0.0
    /// </summary>
    public class StackBeanManager
    {
        /// <summary>
        /// Converts a MathMLBean into its LaTeX representation
        /// </summary>
        public static string processToLatex(MathMLBean bean, quaberia.conversion.tolatex.LatexDefaultStyle lStyle)
        {
            return "";
        }

        public static string processToOmml(MathMLBean bean, int level, quaberia.conversion.omml.ParentToChildrenInfo info)
        {
            return "";
        }
    }
}
