/*
 * Converts over-script constructs between formats. processToLatex turns an OverBean into a LaTeX
 * accent command when the script is a recognized brace, bracket, vector, dot or bar, and into a
 * plain superscript otherwise. processToMathML wraps a node named after one of those commands in
 * an mover together with an accent operator. The OMML path returns an empty string.
 */
using System;
using quaberia.common.dict;
using quaberia.common.mathml.beans;
using quaberia.conversion.omml;
using quaberia.conversion.tolatex;
using quaberia.common.util;
using quaberia.implspec;

namespace quaberia.conversion.managers {
    public class OverBeanManager {

        //--------------------- Latex -------------//

        public static String processToLatex(OverBean bean, LatexDefaultStyle lStyle) {

            // base
            String _base = LatexDispatch.process(bean.getBase(), lStyle);
            _base = StringUtil.trim(_base);
            // Limits handling is applied to the base before any script check, so every accent form
            // uses the adjusted base.
            _base = LatexDispatch.verifyLimits(_base, bean.getBase(), true);


            // exp
            String exp = LatexDispatch.process(bean.getExp(), lStyle);
            exp = StringUtil.trim(exp);
            // The checks run in order and the first match returns, so a script matching several
            // tests gets the earliest command. The base is not parenthesized on these paths.
            bool isRightSide = DictionaryLatex.isBrace(exp);
            if (isRightSide)
                return " \\overbrace{" + _base + "}";

            isRightSide = DictionaryLatex.isBracket(exp);
            if (isRightSide)
                return " \\overbracket{" + _base + "}";

            isRightSide = DictionaryLatex.isVector(exp);
            if (isRightSide)
                return " \\vec" + "{" + _base + "}";

            isRightSide = DictionaryLatex.isDot(exp);
            if (isRightSide)
                return " \\dot" + "{" + _base + "}";

            isRightSide = ("\\oline".Equals(exp)
                      || "\\macr".Equals(exp));
            if (isRightSide)
                return "\\bar{" + _base + "}";

            // Parentheses are added only on the superscript fallback. For example, base "x" and
            // script "2" give " x^2 " when no parentheses are needed.
            _base = LatexDispatch.needParathesis(_base, bean.getBase());
            exp = LatexDispatch.needParathesis(exp, bean.getExp());

            return " " + _base + "^" + exp + " ";
        }

        //--------------------- Omml -------------//

        public static String processToOmml(MathMLBean bean, int level, ParentToChildrenInfo info) {
            return "";
        }

        //--------------------- Mathml -------------//

        public static bool processToMathML(XML node) {

            // Returns true only when one of the five names matched and the node was rewritten.
            bool yEnd = "overbrace".Equals(node.name());
            if (yEnd) {
                changeNode(node, "&OverBrace;");
                return true;
            }

            yEnd = "overbracket".Equals(node.name());
            if (yEnd) {
                changeNode(node, "&OverBracket;");
                return true;
            }

            yEnd = "vec".Equals(node.name());
            if (yEnd) {
                changeNode(node, "&rarr;");
                return true;
            }

            yEnd = "dot".Equals(node.name());
            if (yEnd) {
                changeNode(node, ".");
                return true;
            }

            yEnd = "bar".Equals(node.name());
            if (yEnd) {
                changeNode(node, "&oline;");
                return true;
            }

            return false;
        }

        private static void changeNode(XML node, String text) {
            XML parent = new XML();
            parent.setName("mover");
            // The mover is inserted after the node before the node is deleted, so the node's child
            // index still points at the node when it is removed, and the mover takes its place.
            node.parent().insertChildAfter(node, parent);
            XMLUtils.xmlDeleteChild(node.parent(), node.childIndex());
            node.setName(null);
            // The original node becomes the mover's first child, and the accent mo is appended
            // second.
            parent.appendChild(node);

            XML childModified = new XML();
            childModified.setName("mo");
            XMLUtils.xmlSetAttribute(childModified, "accent", "true");
            XMLUtils.xmlSetText(childModified, text);
            parent.appendChild(childModified);
        }

    }
}
