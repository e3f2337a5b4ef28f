/*
 * Converts a row of MathML beans to LaTeX text or to OMML markup, and removes single-child mrow
 * elements from the XML tree. The LaTeX path clones the incoming style, so a row can turn on math
 * mode for its children without changing the caller's style. The OMML path first rewrites the
 * row's child list in place. It turns large operators with scripts or limits into NaryBean items,
 * each of which takes the next sibling as its operand. It then emits the children, wrapping them
 * in one e element only when the parent-mrow flag is not already set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using quaberia.common.mathml.beans;
using quaberia.common;
using quaberia.common.util;
using quaberia.conversion.omml;
using quaberia.conversion.tolatex;
using quaberia.implspec;

namespace quaberia.conversion.managers
{
    public class RowBeanManager : BaseManager
    {
        /// <summary>
        /// Returns "" for a row whose child list is null or empty. Otherwise each child is
        /// converted in order and the results are joined and trimmed.
        /// </summary>
        public static String processToLatex(RowBean bean, LatexDefaultStyle lStyle)
        {
            List<MathMLBean> list = bean.getChildren();
            if (list == null || list.Count == 0)
            {
                return "";
            }
            // A row is in math mode if its own mathvariant is italic or the caller is already in
            // math mode. The flag is set on a clone, so the caller's style object is not changed.
            bool isMathMode = MathMLStyle.isItalic(bean.getStyle().getMathvariant()) || lStyle.isMathMode();
            LatexDefaultStyle newLStyle = lStyle.clone();
            newLStyle.setMathMode(isMathMode);
            StringBuilder buf = new StringBuilder("");
            for (int i = 0; i < list.Count; i++)
            {
                MathMLBean child = list[i];
                buf.Append(LatexDispatch.process(child, newLStyle));
            }
            // Dollar signs are added only where math mode starts. An italic row inside non-math
            // text becomes "$...$", while an italic row already in math mode gets no new
            // delimiters, so delimiters are never nested.
            if (!lStyle.isMathMode() && MathMLStyle.isItalic(bean.getStyle().getMathvariant()))
            {
                String s = StringUtil.trim(buf.ToString());
                s = LatexDispatch.cleanupForMathMode(s);
                return "$" + s + "$";
            }
            else
            {
                return StringUtil.trim(buf.ToString());
            }

        }
        /// <summary>
        /// level sets the indentation depth of the emitted tags. The parent-mrow flag in info is
        /// changed in place before the children are processed. A row with no children takes none of
        /// the branches and returns "".
        /// </summary>
        public static String processToOmml(RowBean bean, int level, ParentToChildrenInfo info)
        {
            // Runs before the count checks because folding an operator and its operand into one
            // NaryBean shrinks the list. For example, two items can become one, which changes the
            // branch taken below.
            changeNaryBeans(bean);
            StringBuilder buf = new StringBuilder("");
            List<MathMLBean> list = bean.getChildren();
            // A single child is emitted at the same level with no e wrapper, after the parent-mrow
            // flag is cleared.
            if (list.Count ==1)
            {
                info.setParentMrow(false);
                MathMLBean child = list[0];
                buf.Append(ConvertFromMathMLtoOMML.processBeans(child, level, copyInfoRTag(info)));
            }
            else if (list.Count>1 && info.isParentMrow())
            {
                // When several children sit in a row that already set the flag, they are emitted
                // flat at the same level with no wrapper of their own. The flag is cleared first.
                info.setParentMrow(false);
               
                for (int i = 0; i < list.Count; i++)
                {
                    MathMLBean child = list[i];
                    buf.Append(ConvertFromMathMLtoOMML.processBeans(child, level, copyInfoRTag(info)));
                }
            }
            else if (list.Count > 1)
            {
                // Otherwise the children are wrapped in one e element and indented one level
                // deeper. The flag is set before they are processed, which is the flag the branch
                // above reads.
                buf.Append(addTabs(level) + "<" + info.getNamespace() + "e>\n");
                info.setParentMrow(true);

                for (int i = 0; i < list.Count; i++)
                {
                    MathMLBean child = list[i];
                    buf.Append(ConvertFromMathMLtoOMML.processBeans(child, level +1 , copyInfoRTag(info)));
                }

                buf.Append(addTabs(level) + "</" + info.getNamespace() + "e>\n");
            }
         
            return buf.ToString();
        }

        /// <summary>
        /// Changes the row's child list in place. Example: [UnderOverBean(base a largeop operator,
        /// under i=1, over n), x, +, y] becomes [NaryBean(chr of that operator, limLoc undOvr, sub
        /// i=1, sup n, e x), +, y].
        /// </summary>
        public static void changeNaryBeans(RowBean bean)
        {
            List<MathMLBean> list = bean.getChildren();
            for (int i = 0; i < list.Count; i++)
            {
                MathMLBean child = list[i];
                // Only script, under/over and bare operator items qualify. Their base is followed
                // down through nested scripts to an operator, and that operator's largeop flag
                // decides.
                if (child is OBean || child is SubSupBean || child is SubBean || child is SupBean || child is UnderOverBean || child is UnderBean || child is OverBean)
                {

                    if (isLargeOperator(child))
                    {
                        NaryBean n = new NaryBean(child.getParentBean());
                        n.setChr(getCharFromBean(child));

                        // Under/over forms set limLoc to undOvr; sub/sup forms and bare operators
                        // leave limLoc unset.
                        if (child is UnderOverBean ||  child is UnderBean || child is OverBean) {
                            n.setLimLoc("undOvr");
                        }

                        // A side with no script is marked hidden instead of being filled. For
                        // example, a SubBean gets a sub and supHide set to true.
                        if (child is SubSupBean || child is SupBean || child is UnderOverBean || child is OverBean) {
                            n.setSup(getSupFromBean(child));
                        } else {
                            n.setSupHide(true);
                        }

                        if (child is SubSupBean ||  child is SubBean || child is UnderOverBean || child is UnderBean) {
                            n.setSub(getSubFromBean(child));
                        } else {
                            n.setSubHide(true);
                        }
                        
                        // The next sibling, if there is one, becomes the operator's operand and is
                        // removed from the list. An operator at the end of the row gets no
                        // operand.
                        if (i < list.Count - 1)
                        {
                            MathMLBean next = list[i + 1];
                            n.setE(next);
                            list.RemoveAt(i + 1);
                        }

                        // After the item is replaced, the scan starts again on the whole row,
                        // because the removals shifted the indices the loop was using.
                        list.RemoveAt(i);
                        list.Insert(i, n);
                        changeNaryBeans(bean);

                    }
                }

            }
        }

        /// <summary>
        /// Returns the lower script or under part for the four kinds that have one, and null for
        /// any other kind. The caller only asks for kinds that have a lower part.
        /// </summary>
        private static MathMLBean getSubFromBean(MathMLBean child)
        {
            if (child is SubSupBean)
            {
                SubSupBean bean = (SubSupBean)child;
                return bean.getSub();
            }
            else if (child is SubBean)
            {
                SubBean bean = (SubBean)child;
                return bean.getSub();
            }
            else if (child is UnderOverBean)
            {
                UnderOverBean bean = (UnderOverBean)child;
                return bean.getSub();
            }
            else if (child is UnderBean)
            {
                UnderBean bean = (UnderBean)child;
                return bean.getSub();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same pattern as getSubFromBean for the upper part, read through getExp. Returns null for
        /// kinds without an upper part.
        /// </summary>
        private static MathMLBean getSupFromBean(MathMLBean child)
        {
            if (child is SubSupBean)
            {
                SubSupBean bean = (SubSupBean)child;
                return bean.getExp();
            }
            else if (child is SupBean)
            {
                SupBean bean = (SupBean)child;
                return bean.getExp();
            }
            else if (child is UnderOverBean)
            {
                UnderOverBean bean = (UnderOverBean)child;
                return bean.getExp();
            }
            else if (child is OverBean)
            {
                OverBean bean = (OverBean)child;
                return bean.getExp();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Follows base links down to the innermost operator and returns its text. For example, a
        /// SupBean whose base is a SubBean over an operator yields that operator's text. A base of
        /// any other kind gives "".
        /// </summary>
        private static String getCharFromBean(MathMLBean child)
        {
            if (child is OBean)
            {
                OBean bean = (OBean)child;
                return bean.getText();
            }
            else if (child is SubSupBean)
            {
                SubSupBean bean = (SubSupBean)child;
                return getCharFromBean(bean.getBase());
            }
            else if (child is SubBean)
            {
                SubBean bean = (SubBean)child;
                return getCharFromBean(bean.getBase());
            }
            else if (child is SupBean)
            {
                SupBean bean = (SupBean)child;
                return getCharFromBean(bean.getBase());
            }
            else if (child is UnderOverBean)
            {
                UnderOverBean bean = (UnderOverBean)child;
                return getCharFromBean(bean.getBase());
            }
            else if (child is UnderBean)
            {
                UnderBean bean = (UnderBean)child;
                return getCharFromBean(bean.getBase());
            }
            else if (child is OverBean)
            {
                OverBean bean = (OverBean)child;
                return getCharFromBean(bean.getBase());
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Descends in the same way as getCharFromBean, so the largeop flag tested belongs to the
        /// operator whose text becomes the NaryBean character. Other bases give false.
        /// </summary>
        private static bool isLargeOperator(MathMLBean child)
        {

            if (child is OBean)
            {
                OBean bean = (OBean)child;
                return bean.getLargeop();
            }
            else if (child is SubSupBean)
            {
                SubSupBean bean = (SubSupBean)child;
                return isLargeOperator(bean.getBase());
            }
            else if (child is SubBean)
            {
                SubBean bean = (SubBean)child;
                return isLargeOperator(bean.getBase());
            }
            else if (child is SupBean)
            {
                SupBean bean = (SupBean)child;
                return isLargeOperator(bean.getBase());
            }
            else if (child is UnderOverBean)
            {
                UnderOverBean bean = (UnderOverBean)child;
                return isLargeOperator(bean.getBase());
            }
            else if (child is UnderBean)
            {
                UnderBean bean = (UnderBean)child;
                return isLargeOperator(bean.getBase());
            }
            else if (child is OverBean)
            {
                OverBean bean = (OverBean)child;
                return isLargeOperator(bean.getBase());
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Works on the raw XML tree. An mrow with exactly one child is replaced by that child: the
        /// child is inserted after the mrow, then the mrow is deleted from its parent. Returns true
        /// only in that case, to signal that the tree changed.
        /// </summary>
        public static bool cleanUpMathML(XML node)
        {
            if ("mrow".Equals(node.name()))
            {
                XML[] children = node.children();
                if (children.Length == 1)
                {
                    node.parent().insertChildAfter(node, children[0]);
                    XMLUtils.xmlDeleteChild(node.parent(), node.childIndex());
                    return true;
                }
                else if (node.text() != null)
                {
                    // An mrow that has several children or none is kept, and is passed to
                    // setNodeType when it has text. The result is still false.
                    setNodeType(node);
                }
            }
            return false;
        }
    }
}
