/*
 * Renders an under-over construct to LaTeX as a superscript plus a subscript on the base. The OMML
 * and MathML paths do nothing and return an empty string and false.
 */
using System;

using quaberia.common.mathml;
using quaberia.common.mathml.beans;
using quaberia.conversion.omml;
using quaberia.conversion.tolatex;
using quaberia.implspec;
using quaberia.common.util;

namespace quaberia.conversion.managers {
    public class UnderOverBeanManager {

        //--------------------- Latex -------------//

        public static String processToLatex(UnderOverBean bean, LatexDefaultStyle lStyle) {

            // base
            String _base = LatexDispatch.process(bean.getBase(), lStyle);
            _base = StringUtil.trim(_base);
            _base = LatexDispatch.verifyLimits(_base, bean.getBase(), true);
            // Base, script and subscript are each trimmed and then parenthesized as needed, but
            // only the base also goes through limits handling.
            _base = LatexDispatch.needParathesis(_base, bean.getBase());

            // exp
            String exp = LatexDispatch.process(bean.getExp(), lStyle);
            exp = StringUtil.trim(exp);
            exp = LatexDispatch.needParathesis(exp, bean.getExp());

            String sub = LatexDispatch.process(bean.getSub(), lStyle);
            sub = StringUtil.trim(sub);
            sub = LatexDispatch.needParathesis(sub, bean.getSub());

            // Example: base "x", exp "2" and sub "i" with no parentheses needed give " x^2_i ".
            return " " + _base + "^" + exp + "_" + sub + " ";
        }

        //--------------------- Omml -------------//

        public static String processToOmml(MathMLBean bean, int level, ParentToChildrenInfo info) {
            return "";
        }

        //--------------------- Mathml -------------//

        public static bool processToMathML(XML node) {
            return false;
        }
    }
}
