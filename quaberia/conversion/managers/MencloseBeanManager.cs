/*
 * Both conversions ignore their arguments and return an empty string, so a menclose bean adds
 * nothing to LaTeX or OMML output.
 */
using quaberia.common.mathml.beans;
using quaberia.conversion.omml;
using quaberia.conversion.tolatex;

namespace quaberia.conversion.managers {
    public class MencloseBeanManager {

        public static string processToLatex(MathMLBean bean, LatexDefaultStyle lStyle) {
            return "";
        }

        public static string processToOmml(MathMLBean bean, int level, ParentToChildrenInfo info) {
            return "";
        }
    }
}
