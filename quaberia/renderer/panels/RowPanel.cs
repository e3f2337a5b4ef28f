/*
 * Lays out the lines of a multi-line row and derives the row's reference lines from them.
 * positionChildren runs three passes over the child line panels. The first places lines anchored
 * to another panel's id. The second measures the widest line. The third stacks all lines
 * vertically with leading and aligns each one horizontally by direction and indentalign. The axis,
 * baseline and superscript-line methods then read the positioned lines: a single line passes its
 * own values through, offset by its Y. shrinkPanelBefore breaks too-wide lines by inserting new
 * line panels right after them in the same child list.
 */
using System;
using System.Collections.Generic;

using java.util;
using quaberia.common.dict;
using quaberia.common.mathml.beans;

namespace quaberia.renderer.panels
{
    /// <summary>
    /// mrow.
    /// </summary>
    public class RowPanel : Panel
    {
        public RowPanel(MathMLBean _bean, Panel _parent) : base(_bean, _parent) { }

        // alignment des lignes et positionnement des lignes pour les mrow mtable mrow.
        public override void positionChildren()
        {
            // Child lines are cast to RowLinePanel throughout, so every child of the content is
            // expected to be a line panel.
            RowBean bean = (RowBean)this.getBean();
            Contenu cRes = getContenu();
            // ajustement de indentalign = "id"
            for (int i = 0; i < cRes.getPanelChildren().size(); i++) {
                RowLinePanel p = (RowLinePanel)cRes.getPanelChildren().get(i);
                // Every line starts at the origin, so a line whose id target can't be found stays
                // at X 0.
                p.setY(0);
                p.setX(0);
                RowLineBean linebean = (RowLineBean)p.getBean();
                string indentalign = linebean.getIndentalign();
                if ("id".Equals(indentalign))
                {
                    // The shift is resolved against the line's own mathsize, so relative lengths
                    // scale with that line's font size.
                    int indentshift = (int)LengthUtil.getLength(linebean.getIndentshift(), linebean.getStyle().getMathsize());
                    string indenttarget = linebean.getIndenttarget();
                    if (indenttarget == null) continue;
                    Panel pindenttarget = getPanelWithId(indenttarget);
                    if (pindenttarget == null) continue;
                    if ("rtl".Equals(p.getDir()))
                    {
                        // In RTL, the line's right edge sits on the target's right edge, minus the
                        // shift. Example: target at X 30, width 50, line width 40, shift 5 gives
                        // 30 + 50 - 40 - 5 = 35.
                        p.setX(getPositionX(pindenttarget) + pindenttarget.getWidth() - p.getWidth() - indentshift);
                    }
                    else
                    {
                        p.setX(getPositionX(pindenttarget) + indentshift);
                    }
                }
            }
            // Anchoring with a negative shift can move lines left of zero, so positions are
            // normalized before the width is measured.
            cRes.returnXToZero();
            // on ne fait que des positionnements avec des valeurs positives.
            for (int i = 1; i < cRes.getPanelChildren().size(); i++)
            {
                RowLinePanel p = (RowLinePanel)cRes.getPanelChildren().get(i);
                RowLineBean linebean = (RowLineBean)p.getBean();
                string indentalign = linebean.getIndentalign();
                // From the second line on, only anchored lines keep their X. The third pass
                // overwrites the X of non-id lines anyway.
                if (! "id".Equals(indentalign)) p.setX(0);
            }
            // recherche largeur maxi
            int maxwidth = 0;
            // maxwidth is the rightmost edge of any line, including anchored lines pushed right.
            // It is the reference box for right and center alignment.
            for (int i = 0; i < cRes.getPanelChildren().size(); i++) {
                RowLinePanel p = (RowLinePanel)cRes.getPanelChildren().get(i);
                if (p.getX() + p.getWidth() > maxwidth) maxwidth = p.getX() + p.getWidth();
            }
            //   alignment horizontal et vertical des objets.
            int h = 0;
            for (int i = 0; i < cRes.getPanelChildren().size(); i++)
            {
                RowLinePanel p = (RowLinePanel)cRes.getPanelChildren().get(i);
                RowLineBean linebean = (RowLineBean)p.getBean();
                string indentalign = linebean.getIndentalign();
                int indentshift = (int)LengthUtil.getLength(linebean.getIndentshift(), linebean.getStyle().getMathsize());

                // Leading comes from the row bean but is resolved with each line's mathsize. It is
                // added before every line, including the first; returnYToZero at the end removes
                // the resulting top offset.
                int lineleading = (int)LengthUtil.getLength(bean.getLineleading(), linebean.getStyle().getMathsize());
                h = h + lineleading;
                p.setY(h);

                if ("rtl".Equals(p.getDir()))
                {
                    if (indentalign == null || "left".Equals(indentalign) || "auto".Equals(indentalign))
                    {
                        p.setX(maxwidth - p.getWidth() - indentshift);
                    }
                    else if ("right".Equals(indentalign))
                    {
                        p.setX(- indentshift);
                    }
                    else if ("center".Equals(indentalign))
                    {
                        // Example: maxwidth 100, line width 60, shift 4 gives (100 - 60) / 2 - 4 =
                        // 16. In RTL the shift moves the line left; in LTR it moves it right.
                        p.setX((maxwidth - p.getWidth()) / 2 - indentshift);
                    }
                    else if ("newlinezero".Equals(indentalign))
                    {
                        p.setX(maxwidth - p.getWidth() - indentshift);
                    }
                    else if ("id".Equals(indentalign))
                    {
                        // Anchored lines keep their target-based X from the first pass.
                    }
                }
                else
                {
                    if (indentalign == null || "left".Equals(indentalign) || "auto".Equals(indentalign))
                    {
                        // Values other than those tested leave X as set by the earlier passes.
                        p.setX(indentshift);
                    }
                    else if ("right".Equals(indentalign))
                    {
                        p.setX(maxwidth - p.getWidth() + indentshift);
                    }
                    else if ("center".Equals(indentalign))
                    {
                        p.setX((maxwidth - p.getWidth()) / 2 + indentshift);
                    }
                    else if ("newlinezero".Equals(indentalign))
                    {
                        p.setX(0);
                    }
                    else if ("id".Equals(indentalign))
                    {
                        // Anchored lines keep their target-based X from the first pass.
                    }
                }
                // h accumulates leading plus line heights, so each following line starts below the
                // previous one.
                h = h + p.getHeight();
            }
            // Final normalization, because right alignment with a negative shift, or RTL right
            // alignment, can give negative X.
            cRes.returnYToZero();
            cRes.returnXToZero();
        }

        /// <summary>
        /// Turns a descendant's X into this row's coordinates. It adds the panel's X, then each
        /// ancestor's X and left width, and stops on reaching the ancestor whose id equals this
        /// row's id. If none matches, the walk goes up to the root.
        /// </summary>
        private int getPositionX(Panel panel)
        {
            int xtot = panel.getX();
            Panel parentPanel = panel.getParent();
            while (parentPanel != null)
            {
                if (parentPanel.getId().Equals(getId())) break;
                xtot += parentPanel.getWidthLeft();
                xtot += parentPanel.getX();
                parentPanel = parentPanel.getParent();
            }

            return xtot;
        }

        public override void calculateAxisLine()
        {
            Contenu cRes = getContenu();
            // With zero or several lines, the axis is half the content height. For example, a
            // height of 41 gives 20 through integer division.
            if (! (cRes.getPanelChildren().size() == 1))
            {
                cRes.setAxis(cRes.getContenuHeight() / 2);
            }
            else if (cRes.getPanelChildren().size() == 1)
            {
                RowLinePanel panel = (RowLinePanel)cRes.getPanelChildren().get(0);
                cRes.setAxis(panel.getY() + panel.getAxis());
            }
        }

        public override void calculateBaseline()
        {
            Contenu cRes = getContenu();
            // A multi-line row has no single baseline. A single line only sets it when its own
            // baseline is set; otherwise the existing value is left untouched.
            if (! (cRes.getPanelChildren().size() == 1))
            {
                cRes.setBaseline(RendererManager.NOT_SET_VALUE);
            }
            else if (cRes.getPanelChildren().size() == 1)
            {
                RowLinePanel panel = (RowLinePanel)cRes.getPanelChildren().get(0);
                if (panel.getBaseline() != RendererManager.NOT_SET_VALUE) {
                    cRes.setBaseline(panel.getY() + panel.getBaseline());
                }
            }
        }

        public override void calculateSuperscriptLine()
        {
            Contenu cRes = getContenu();
            // One line passes its superscript line through, offset by its Y. Any other count puts
            // it at the full content height.
            if (cRes.getPanelChildren().size() == 1)
            {
                RowLinePanel panel = (RowLinePanel)cRes.getPanelChildren().get(0);
                if (panel.getContenu().getSuperscriptline() != RendererManager.NOT_SET_VALUE)
                {
                    cRes.setSuperscriptline(panel.getY() + panel.getContenu().getSuperscriptline());
                }
            }
            else
            {
                cRes.setSuperscriptline(cRes.getContenuHeight());
            }
        }

        /// <summary>
        /// These layout phases are deliberately empty for a row of lines.
        /// </summary>
        public override void saveOneTimeBeforeStretch() { }
        public override void stretchChildrenVertical() { }
        public override void stretchChildrenHorizontal() { }
        public override void maxWidthLineBreaking() { }
        public override void endCalculateDimension() { }
        public override bool hasIsOnlyText()
        {
            Contenu cRes = getContenu();
            // Only a row with exactly one child can count as text-only.
            if (cRes.getPanelChildren().size() == 1) {
                Panel panel = (Panel)cRes.getPanelChildren().get(0);
                return panel.hasIsOnlyText();
            }
            return false;
        }
        public override double getMaxMathsize()
        {
            // The result is the maximum of the row's own mathsize and every descendant's maximum,
            // found recursively.
            double maxmathsize = getBean().getStyle().getMathsize();
            Contenu cRes = getContenu();
            for (int i = 0; i < cRes.getPanelChildren().size(); i++)
            {
                Panel panelChild = (Panel)cRes.getPanelChildren().get(i);
                if (panelChild.getMaxMathsize() > maxmathsize)
                {
                    maxmathsize = panelChild.getMaxMathsize();
                }
            }
            return maxmathsize;
        }
        public override bool isBreakablePanelBefore(int maxWidth, int initialWidth)
        {
            // A negative width can't be satisfied. An empty row returns true.
            if (maxWidth < 0) return false;
            Contenu cRes = getContenu();
            for (int i = 0; i < cRes.getPanelChildren().size(); i++)
            {
                RowLinePanel panelChild = (RowLinePanel)cRes.getPanelChildren().get(i);
                // Lines that end before maxWidth are ignored. Each crossing line must itself be
                // breakable within the width left after its X.
                if (panelChild.getX() + panelChild.getWidth() >= maxWidth)
                {
                    if (! panelChild.isBreakablePanelBefore(maxWidth - panelChild.getX(), initialWidth))
                        return false;
                }
            }
            return true;
        }
        public virtual void shrinkPanelBefore(int maxWidth, int initialWidth)
        {
            // Nothing is done when the row already fits or the limit is negative.
            if (getWidth() <= maxWidth) return;
            RowBean myBean = (RowBean)this.getBean();
            if (maxWidth < 0) return;
            bool newBeanAdded = false;
            Contenu cRes = getContenu();
            List contenuChild = cRes.getPanelChildren();
            for (int i = 0; i < contenuChild.size(); i++)
            {
                RowLinePanel panelChild = (RowLinePanel)contenuChild.get(i);
                if (panelChild.getX() + panelChild.getWidth() < maxWidth)
                {
                    continue;
                }
                int whatIsLeft = maxWidth - panelChild.getX();
                if (newBeanAdded)
                {
                    // Once a line has been inserted, every later line, including the inserted
                    // ones, may use the full initialWidth instead of the space after its X.
                    whatIsLeft = initialWidth;
                }
                List panelsPresentInText = panelChild.getPanelsToMoveOnNextLine(whatIsLeft, initialWidth);
                if (panelsPresentInText.size() == 0) continue;
                // The new line uses newlinezero, so positionChildren puts it at X 0 in LTR.
                RowLineBean beanAdd = myBean.createAddLine(null);
                beanAdd.setParentBean(myBean);
                beanAdd.setIndentalign("newlinezero");
                newBeanAdded = true;
                RowLinePanel panelAdd = (RowLinePanel)RendererManager.generatePanelStructure(beanAdd, this);
                panelAdd.setX(0);
                panelAdd.addPanelsToLine(panelsPresentInText);
                panelAdd.moveToZeroX();
                // The moved panels inherit the vertical metrics of the line they came from, rather
                // than having them recomputed.
                panelAdd.getContenu().setContenuHeight(panelChild.getContenu().getContenuHeight());
                panelAdd.getContenu().setBaseline(panelChild.getContenu().getBaseline());
                panelAdd.getContenu().setAxis(panelChild.getContenu().getAxis());
                panelAdd.getContenu().setSuperscriptline(panelChild.getContenu().getSuperscriptline());
                // The insertion grows the list being iterated, so the next iteration visits the
                // new line and can split it again if it is still too wide.
                contenuChild.add(i + 1, panelAdd);
                panelAdd.calculateWidth();
            }
        }

        public override bool isHorizontalStretchy()
        {
            Contenu cRes = getContenu();
            for (int i = 0; i < cRes.getPanelChildren().size(); i++)
            {
                Panel panelChild = (Panel)cRes.getPanelChildren().get(i);
                if (panelChild.isHorizontalStretchy()) return true;
            }
            return false;
        }
        public override void stretchContentHorizontal(int maxWidth)
        {
            Contenu cRes = getContenu();
            List contenuChild = cRes.getPanelChildren();
            // Only lines that report themselves stretchy are stretched, and each receives the same
            // maxWidth.
            for (int i = 0; i < contenuChild.size(); i++)
            {
                RowLinePanel panelChild = (RowLinePanel)contenuChild.get(i);
                if (panelChild.isHorizontalStretchy())
                    panelChild.stretchContentHorizontal(maxWidth);
            }
        }
    }
}
