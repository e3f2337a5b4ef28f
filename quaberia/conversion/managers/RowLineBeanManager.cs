/*
 * Converts a row line bean to LaTeX or OMML and removes single-child mrow elements from XML. For
 * OMML, large operators are first folded with their scripts and the following sibling into
 * NaryBean nodes, and then the row's children are emitted. LaTeX output switches to math mode for
 * italic rows and wraps them in dollar signs when the caller was in text mode.
 */
using System;
using System.Collections.Generic;
using System.Text;

using quaberia.common;
using quaberia.common.mathml.beans;
using quaberia.implspec;
using quaberia.conversion.omml;
using quaberia.conversion.tolatex;
using quaberia.conversion.tomathml;
using quaberia.common.util;

namespace quaberia.conversion.managers
{
    public class RowLineBeanManager : BaseManager
    {
        /// <summary>
        /// A null or empty row gives "". Children get a cloned style, so the caller's style object
        /// keeps its own math-mode setting.
        /// </summary>
        public static String processToLatex(RowLineBean bean, LatexDefaultStyle lStyle)
        {
            List<MathMLBean> childs = bean.getChildren();
            if (childs == null || childs.Count == 0) return "";
            bool changeMode = (MathMLStyle.isItalic(bean.getStyle().getMathvariant()) || lStyle.isMathMode());
            LatexDefaultStyle style = lStyle.clone();
            style.setMathMode(changeMode);
            StringBuilder sb = new StringBuilder("");
            for (int i = 0; i < childs.Count; i++)
            {
                MathMLBean child = childs[i];
                sb.Append(LatexDispatch.process(child, style));
            }
            // Only an italic row reached from text mode gets wrapped. Its joined, trimmed child
            // output is cleaned for math mode and returned as "$...$". In every other case the
            // trimmed text is returned as it is.
            if (!lStyle.isMathMode() && MathMLStyle.isItalic(bean.getStyle().getMathvariant()))
            {
                String val = StringUtil.trim(sb.ToString());
                val = LatexDispatch.cleanupForMathMode(val);
                return "$" + val + "$";
            }
            else
            {
                return StringUtil.trim(sb.ToString());
            }
        }

        /// <summary>
        /// Folds n-ary operators first, so the branches below count the reduced child list. No
        /// branch matches zero children, which yields "". Note that setParentMrow changes the
        /// caller's info object, not only the per-child copies.
        /// </summary>
        public static String processToOmml(RowLineBean bean, int level, ParentToChildrenInfo info)
        {
            changeNaryBeans(bean);
            StringBuilder sb = new StringBuilder("");
            List<MathMLBean> childs = bean.getChildren();
            // A single child is emitted directly with the parent-mrow flag cleared, so it gets no
            // e wrapper.
            if (childs.Count == 1)
            {
                info.setParentMrow(false);
                MathMLBean child = childs[0];
                sb.Append(ConvertFromMathMLtoOMML.processBeans(child, level, BaseManager.copyInfoRTag(info)));
            }
            else if (childs.Count > 1 && info.isParentMrow())
            {
                info.setParentMrow(false);
                for (int i = 0; i < childs.Count; i++)
                {
                    MathMLBean child = childs[i];
                    sb.Append(ConvertFromMathMLtoOMML.processBeans(child, level, BaseManager.copyInfoRTag(info)));
                }
            }
            else if (childs.Count > 1)
            {
                // Otherwise the children are wrapped in an e element in the info namespace, one
                // tab level deeper, with parent-mrow set for them.
                sb.Append(addTabs(level) + "<" + info.getNamespace() + "e>\n");
                info.setParentMrow(true);
                for (int i = 0; i < childs.Count; i++)
                {
                    MathMLBean child = childs[i];
                    sb.Append(ConvertFromMathMLtoOMML.processBeans(child, level + 1, BaseManager.copyInfoRTag(info)));
                }
                sb.Append(addTabs(level) + "</" + info.getNamespace() + "e>\n");
            }
            return sb.ToString();
        }



        /// <summary>
        /// Changes the row's child list in place. For example, a subscript-superscript bean whose
        /// base is a large-op OBean, followed by x, becomes one NaryBean. Its chr is the operator
        /// text, sub and sup are the scripts, e is x, and x is removed. After each fold the whole
        /// list is scanned again from the start.
        /// </summary>
        public static void changeNaryBeans(RowLineBean bean)
        {
            List<MathMLBean> childs = bean.getChildren();


            for (int i = 0; i < childs.Count; i++)
            {
                MathMLBean child = childs[i];
                if (child is OBean || child is SubSupBean ||
                    child is SubBean || child is SupBean ||
                    child is UnderOverBean || child is UnderBean
                    || child is OverBean)
                {
                    if (isLargeOperator(child))
                    {
                        NaryBean nari = new NaryBean(child.getParentBean());
                        nari.setChr(getCharFromBean(child));
                        // Only the under/over kinds place limits with "undOvr". The subscript
                        // kinds leave the limit location unset here.
                        if (child is UnderOverBean || child is UnderBean || child is OverBean)
                        {
                            nari.setLimLoc("undOvr");
                        }
                        // Kinds without an upper script get a hidden sup, and the following check
                        // does the same for a missing lower script.
                        if (child is SubSupBean || child is SupBean || child is UnderOverBean || child is OverBean)
                        {
                            nari.setSup(getSupFromBean(child));
                        }
                        else
                        {
                            nari.setSupHide(true);
                        }
                        if (child is SubSupBean || child is SubBean || child is UnderOverBean || child is UnderBean)
                        {
                            nari.setSub(getSubFromBean(child));
                        }
                        else
                        {
                            nari.setSubHide(true);
                        }
                        // A large operator that ends the row gets no e; there is no sibling to
                        // take.
                        if (i < childs.Count - 1)
                        {
                            MathMLBean valBean = childs[i + 1];
                            nari.setE(valBean);
                            childs.RemoveAt(i + 1);
                        }
                        childs.RemoveAt(i);
                        childs.Insert(i, nari);
                        changeNaryBeans(bean);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the lower script of the four kinds that have one, and null for any other bean.
        /// The caller asks only for those four kinds.
        /// </summary>
        private static MathMLBean getSubFromBean(MathMLBean child)
        {
            if (child is SubSupBean)
            {
                SubSupBean subsup = (SubSupBean)child;
                return subsup.getSub();
            }
            if (child is SubBean)
            {
                SubBean sub = (SubBean)child;
                return sub.getSub();
            }
            if (child is UnderOverBean)
            {
                UnderOverBean undOvr = (UnderOverBean)child;
                return undOvr.getSub();
            }
            if (child is UnderBean)
            {
                UnderBean und = (UnderBean)child;
                return und.getSub();
            }
            return null;
        }

        /// <summary>
        /// Same as getSubFromBean, but for the upper script of sub-sup, sup, under-over and over
        /// beans.
        /// </summary>
        private static MathMLBean getSupFromBean(MathMLBean child)
        {
            if (child is SubSupBean)
            {
                SubSupBean subsup = (SubSupBean)child;
                return subsup.getExp();
            }
            if (child is SupBean)
            {
                SupBean sub = (SupBean)child;
                return sub.getExp();
            }
            if (child is UnderOverBean)
            {
                UnderOverBean undOvr = (UnderOverBean)child;
                return undOvr.getExp();
            }
            if (child is OverBean)
            {
                OverBean ovr = (OverBean)child;
                return ovr.getExp();
            }
            return null;
        }
        
        /// <summary>
        /// Follows the chain of bases down to an OBean and returns its text. It returns "" if the
        /// chain ends on any other bean.
        /// </summary>
        private static String getCharFromBean(MathMLBean child)
        {
            if (child is OBean)
            {
                OBean obean = (OBean)child;
                return obean.getText();
            }
            if (child is SubSupBean)
            {
                SubSupBean subsup = (SubSupBean)child;
                return getCharFromBean(subsup.getBase());
            }
            if (child is SubBean)
            {
                SubBean sub = (SubBean)child;
                return getCharFromBean(sub.getBase());
            }
            if (child is SupBean)
            {
                SupBean sup = (SupBean)child;
                return getCharFromBean(sup.getBase());
            }
            if (child is UnderOverBean)
            {
                UnderOverBean undOvr = (UnderOverBean)child;
                return getCharFromBean(undOvr.getBase());
            }
            if (child is UnderBean)
            {
                UnderBean und = (UnderBean)child;
                return getCharFromBean(und.getBase());
            }
            if (child is OverBean)
            {
                OverBean ovr = (OverBean)child;
                return getCharFromBean(ovr.getBase());
            }
            return "";
        }

        /// <summary>
        /// True only when following the bases ends on an OBean marked largeop. For example, a
        /// SubBean whose base is a SupBean over such an OBean still counts.
        /// </summary>
        private static bool isLargeOperator(MathMLBean child)
        {
            if (child is OBean)
            {
                OBean obean = (OBean)child;
                return obean.getLargeop();
            }
            if (child is SubSupBean)
            {
                SubSupBean subsup = (SubSupBean)child;
                return isLargeOperator(subsup.getBase());
            }
            if (child is SubBean)
            {
                SubBean sub = (SubBean)child;
                return isLargeOperator(sub.getBase());
            }
            if (child is SupBean)
            {
                SupBean sup = (SupBean)child;
                return isLargeOperator(sup.getBase());
            }
            if (child is UnderOverBean)
            {
                UnderOverBean undOvr = (UnderOverBean)child;
                return isLargeOperator(undOvr.getBase());
            }
            if (child is UnderBean)
            {
                UnderBean und = (UnderBean)child;
                return isLargeOperator(und.getBase());
            }
            if (child is OverBean)
            {
                OverBean ovr = (OverBean)child;
                return isLargeOperator(ovr.getBase());
            }
            return false;
        }

        /// <summary>
        /// Acts only on mrow elements. A single child is inserted after the mrow and the mrow is
        /// then deleted. Inserting first keeps the mrow's childIndex valid for the delete.
        /// Returning true makes the caller rescan.
        /// </summary>
        public static bool cleanUpMathML(XML node)
        {
            if (!"mrow".Equals(node.name())) return false;

            XML[] childs = node.children();
            if (childs.Length == 1)
            {
                node.parent().insertChildAfter(node, childs[0]);
                XMLUtils.xmlDeleteChild(node.parent(), node.childIndex());
                return true;
            }
            // An mrow with several children is kept. If it has text, setNodeType is called on it,
            // and false is returned.
            if (node.text() != null)
            {
                BaseManager.setNodeType(node);
            }
            return false;
        }
    }
}
