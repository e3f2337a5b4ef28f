/*
 * Both conversions ignore the bean and return an empty string, so a style bean adds no LaTeX or
 * OMML output.
 */
using quaberia.common.mathml.beans;
using quaberia.conversion.omml;

namespace quaberia.conversion.managers {

    public class StyleBeanManager {

        public static string processToLatex(MathMLBean bean, quaberia.conversion.tolatex.LatexDefaultStyle lStyle) {
            string toRender = "";
            return toRender;
        }

        public static string processToOmml(MathMLBean bean, int level, ParentToChildrenInfo info) {
            return "";
        }
    }
}
