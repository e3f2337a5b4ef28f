/*
 * Converts phantom beans, wrapping their children's LaTeX in \phantom{...}; OMML output is empty.
 */
using quaberia.common.mathml.beans;
using quaberia.conversion.omml;
using quaberia.conversion.tolatex;
using quaberia.implspec;

namespace quaberia.conversion.managers {
    public class PhantomBeanManager : BaseManager {

        public static string processToLatex(PhantomBean bean, LatexDefaultStyle lStyle) {
            // The bean goes through RowBeanManager, so its children render as one row inside the
            // braces.
            return "\\phantom{" + RowBeanManager.processToLatex(bean, lStyle) + "}";
        }

        public static string processToOmml(MathMLBean bean, int level, ParentToChildrenInfo info) {
            return "";
        }

        public static bool processToMathML(XML node) {
            if ("mphantom".Equals(node.name()))
                transformTextInMText(node);
            // Returns false whether or not the node was an mphantom.
            return false;
        }
    }
}
