/*
 * Lays out one line of a MathML row. Children are placed side by side in the panel's direction and
 * aligned vertically by the enclosing row bean's rowalign, and the line's axis, baseline and
 * superscript line are taken from its children. Stretchy children can be stretched vertically to
 * the span of their non-stretchy siblings, or horizontally to fill a wider target. For line
 * breaking, the overflowing tail of children is handed to the caller, and incoming panels are
 * accepted at the front of a line. Several steps call positionChildren again after children change
 * size, and width or height is recalculated after children are moved, added or removed.
 */
using System;
using java.util;
using quaberia.implspec;
using quaberia.common.mathml.beans;
namespace quaberia.renderer.panels 
{

    public class RowLinePanel:Panel
    {

        /// <summary>
        /// Lets stretchChildrenVertical do its work only once per panel. It is set before any early
        /// return, so even a line with no stretchy child is marked as done.
        /// </summary>
        bool stretched = false;

        public RowLinePanel(MathMLBean _bean, Panel _parent):
            base(_bean,_parent)
        {
            
        }
    

         public override void positionChildren()
        {
            RowLineBean b = (RowLineBean) getBean();
            // The alignment comes from the enclosing row bean, not from this line's own bean.
            RowLinePanel.positionChildrenRowStyle(this, b.getRowBean().getRowalign());
    
        }
    

        /// <summary>
        /// Static and takes the panel as a parameter, so it works on any Panel's content. Empty
        /// content returns before anything is placed.
        /// </summary>
        public static void positionChildrenRowStyle(Panel panel, String rowalign){
            Contenu cont = panel.getContenu();
            if(cont.getPanelChildren().size()==0){
                return;
            }
    
        if("rtl".Equals(panel.getDir())){
           cont.putChildrenOneAfterOneRTL();
        }
        else{
             cont.putChildrenOneAfterOneLTR();
        }

        // A missing rowalign counts as baseline: children are first lined up on a common baseline
        // and then on the axis.
        if(rowalign==null || rowalign.Equals("baseline")){
            cont.moveChildrenOnBaseline(0);
            cont.moveChildrenOnAxis();
        }
        else if(rowalign.Equals("top")){
            cont.putChildrenOnY(0);
        }
        else if(rowalign.Equals("bottom")){
            // Each child's bottom edge is placed at the content height; for example, content
            // height 40 and child height 12 give y 28.
            for (int i = 0; i < cont.getPanelChildren().size(); i++){
                Panel p = (Panel) cont.getPanelChildren().get(i);
                p.setY(cont.getContenuHeight() - p.getHeight());
            }
           
        }
        else{
            // Any other value, including center and axis, centres every child vertically.
            cont.centerAllChildrenOnY();
        }
        // Runs after whichever alignment branch was taken.
        cont.returnYToZero();
    }
     public override void calculateAxisLine()
        {
            Contenu contenu = getContenu();
            for (int i = 0; i < contenu.getPanelChildren().size(); i++)
            {
                Panel tmp = (Panel)contenu.getPanelChildren().get(i);
                // The axis is taken from the first child in list order that has one set, converted
                // to this panel's coordinates by adding the child's y. If no child has one, the
                // content axis keeps its earlier value.
                if (tmp.getAxis() != RendererManager.NOT_SET_VALUE)
                {
                    contenu.setAxis(tmp.getY() + tmp.getAxis());
                    break;
                }
            }
        }

        public override void calculateBaseline()
        {
            Contenu contenu = getContenu();
            // Reset first, so top, center, axis and bottom alignment leave the line with no
            // baseline. Any other value, including null, takes the first child baseline found; for
            // example, a child at y 5 with baseline 10 gives 15.
            contenu.setBaseline(RendererManager.NOT_SET_VALUE);

            RowLineBean b = (RowLineBean)getBean();
            String rowali = b.getRowBean().getRowalign();
            if ("top".Equals(rowali) || "center".Equals(rowali) || "axis".Equals(rowali) || "bottom".Equals(rowali))
            {
            }
            else
            {
                for (int i = 0; i < contenu.getPanelChildren().size(); i++)
                {
                    Panel tmp = (Panel)contenu.getPanelChildren().get(i);
                    if (tmp.getBaseline() != RendererManager.NOT_SET_VALUE)
                    {
                        contenu.setBaseline(tmp.getY() + tmp.getBaseline());
                        break;
                    }
                }
            } //else 
        }

        public override void calculateSuperscriptLine()
        {
            Contenu contenu = getContenu();
            contenu.setSuperscriptline(RendererManager.NOT_SET_VALUE);
            // Without a baseline there is nothing to measure from. The superscript line also stays
            // unset if any child lacks one.
            if (contenu.getBaseline() == RendererManager.NOT_SET_VALUE)
            {
                return;
            }
            for (int i = 0; i < contenu.getPanelChildren().size(); i++)
            {
                Panel tmp = (Panel)contenu.getPanelChildren().get(i);
                if (tmp.getContenu().getSuperscriptline() == RendererManager.NOT_SET_VALUE)
                {
                    return;
                }
            }
            // Starts at the negated sentinel and keeps the smaller of the running value and each
            // child's y plus superscript line. The result is stored as a distance from this line's
            // baseline; for example, baseline 30 and minimum 12 give 18.
            int supscriptH = -RendererManager.NOT_SET_VALUE;
            for (int i = 0; i < contenu.getPanelChildren().size(); i++)
            {
                Panel tmp = (Panel)contenu.getPanelChildren().get(i);
                if (supscriptH > tmp.getY() + tmp.getSuperscriptline())
                {
                    supscriptH = tmp.getY() + tmp.getSuperscriptline();
                }
            }
            // If no child value fell below the starting value, the superscript line stays unset.
            if (supscriptH != -RendererManager.NOT_SET_VALUE)
            {
                contenu.setSuperscriptline(contenu.getBaseline() - supscriptH);
            }
        }

        public override void stretchChildrenVertical()
        {
            if (stretched)
                return;
            stretched = true;
            setChangedDimension(true);
            Contenu contenu = getContenu();
            // With fewer than two children there is no sibling to stretch against.
            if (contenu.getPanelChildren().size() < 2)
                return;

            bool hasStrech = false;
            for (int i = 0; i < contenu.getPanelChildren().size(); i++)
            {
                Panel child = (Panel)contenu.getPanelChildren().get(i);
                if (child.isVerticalStretchy())
                {
                    hasStrech = true;
                    break;
                }
            }
            if (!hasStrech)
                return;
            // When every child is text-only, stretching goes ahead only if some stretchy child has
            // a smaller mathsize than the largest mathsize in the line. Otherwise the method
            // returns with all sizes unchanged.
            bool onlyText = true;
            for (int i = 0; i < contenu.getPanelChildren().size(); i++)
            {
                Panel child = (Panel)contenu.getPanelChildren().get(i);
                if (!child.hasIsOnlyText())
                {
                    onlyText = false;
                    break;
                }
            }
            if (onlyText)
            {
                double maxMathSize = 0;

                for (int i = 0; i < contenu.getPanelChildren().size(); i++)
                {
                    Panel child = (Panel)contenu.getPanelChildren().get(i);
                    if (child.getMaxMathsize() > maxMathSize)
                    {
                        maxMathSize = child.getMaxMathsize();
                    }
                }
                bool ok = false;
                for (int i = 0; i < contenu.getPanelChildren().size(); i++)
                {
                    Panel child = (Panel)contenu.getPanelChildren().get(i);
                    if (child.isVerticalStretchy())
                    {
                        if (child.getBean().getStyle().getMathsize() < maxMathSize)
                        {
                            ok = true;
                            break;
                        }
                    }
                }
                if (!ok)
                    return;
            }
            // The vertical span of the non-stretchy children is the target that stretchy children
            // are sized to.
            int parentMinHeight = contenu.getMinYNoStretchy();
            int parentMaxHeight = contenu.getMaxYNoStretchy();
            for (int i = 0; i < contenu.getPanelChildren().size(); i++)
            {
                Panel child = (Panel)contenu.getPanelChildren().get(i);
                if (child.isVerticalStretchy())
                {
                    // The needed half-height is the larger distance from the child's axis to
                    // either end of the span, and doubling it centres the child on its axis. For
                    // example, a span of 0 to 40 with the axis at 15 gives diffMax 25 and a new
                    // height of 50.
                    int maxYChild = child.getY() + child.getAxis();
                    int diffMax = parentMaxHeight - maxYChild;
                    if (diffMax < 0)
                    {
                        diffMax = 0;
                    }
                    if (maxYChild - parentMinHeight > diffMax)
                    {
                        diffMax = maxYChild - parentMinHeight;
                    }
                    int newHeight = 2 * diffMax;
                    // A child is only ever grown. The height passed on leaves out the child's top
                    // and bottom parts; for example, 50 minus 4 and 6 gives 40.
                    if (child.getHeight() < newHeight)
                    {
                        int maxH = newHeight - child.getHeightBottom() - child.getHeightTop();
                        child.stretchContentVertical(maxH);
                    }
                }
            }
        }

        public override bool isVerticalStretchy()
        {
            // A line never reports itself as vertically stretchy, but it is horizontally stretchy
            // when any of its children is.
            return false;
        }
        public override bool isHorizontalStretchy()
        {
            Contenu contenu = getContenu();
            for (int i = 0; i < contenu.getPanelChildren().size(); i++)
            {
                Panel tmp=(Panel)contenu.getPanelChildren().get(i);
                if (tmp.isHorizontalStretchy())
                    return true;
            }
            return false;
        }
        public override bool hasIsOnlyText()
        {
            // True only when every child is text-only, so an empty line counts as text-only.
            Contenu contenu = getContenu();
            for (int i = 0; i < contenu.getPanelChildren().size(); i++)
            {
                Panel tmp = (Panel)contenu.getPanelChildren().get(i);
                bool tst = tmp.hasIsOnlyText();
                if (!tst)
                    return false;
            }
            return true;
        }
        public override void stretchContentVertical(int maxHeight)
        {
            // Gives the same height to every vertically stretchy child, and repositions the line
            // only if at least one child was stretched.
            Contenu contenu = getContenu();
            bool changed = false;
            for (int i = 0; i < contenu.getPanelChildren().size(); i++)
            {
                Panel tmp = (Panel)contenu.getPanelChildren().get(i);
                bool isStretchy = tmp.isVerticalStretchy();
                if (isStretchy)
                {
                    tmp.stretchContentVertical(maxHeight);
                    changed = true;
                }
            }
            if (changed)
            {
                positionChildren();
            }
        }

        public override double getMaxMathsize()
        {
            // Returns the largest mathsize found among this bean and every child's own maximum,
            // which covers all nested descendants.
            double mathSize = getBean().getStyle().getMathsize();
            Contenu contenu = getContenu();
            for (int i = 0; i < contenu.getPanelChildren().size(); i++)
            {
                Panel tmp = (Panel)contenu.getPanelChildren().get(i);
                if (tmp.getMaxMathsize() > mathSize)
                {
                    mathSize = tmp.getMaxMathsize();
                }
            }
            return mathSize;
        }
        public override void stretchContentHorizontal(int maxWidth)
        {
            Contenu contenu = getContenu();
            int contWidth = contenu.getContenuWidth();
            // A target narrower than the content is ignored. The surplus is split evenly by
            // integer division among the horizontally stretchy children; for example, a surplus of
            // 10 over 3 stretchy children adds 3 to each and drops the remaining 1.
            if (maxWidth < contWidth)
            {
                return;
            }
            int diffMax = maxWidth - contWidth;
            int countstretchies = 0;
            for (int i = 0; i < contenu.getPanelChildren().size(); i++)
            {
                Panel tmp = (Panel)contenu.getPanelChildren().get(i);
                if (tmp.isHorizontalStretchy())
                {
                    countstretchies = countstretchies + 1;
                }
            }
            if (countstretchies == 0)
                return;
            for (int i = 0; i < contenu.getPanelChildren().size(); i++)
            {
                Panel tmp = (Panel)contenu.getPanelChildren().get(i);
                if (tmp.isHorizontalStretchy())
                {
                    tmp.stretchContentHorizontal(tmp.getContenu().getContenuWidth() + (diffMax /countstretchies));
                }
            }
            // The widths have changed, so the children are placed again and the change is flagged
            // for the parent.
            positionChildren();
            setChangedDimension(true);
        }

        public override bool isBreakablePanelBefore(int maxWidth, int initialWidth)
        {

            Contenu contenu = getContenu();
            // Only a line with exactly one child defers to that child. Any other count, including
            // zero, answers true.
            if (contenu.getPanelChildren().size() == 1)
            {
                Panel child = (Panel)contenu.getPanelChildren().get(0);
                if (!child.isBreakablePanelBefore(maxWidth,
                            initialWidth))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Finds the first child that ends past maxWidth, then returns it or its remainder together
        /// with every later child, removing the moved children from this line. posFirstChild holds
        /// the first index to remove.
        /// </summary>
        public virtual List getPanelsToMoveOnNextLine(int maxWidth, int initialWidth)
        {
            List newPanelList = new ArrayList();
            // A negative width moves nothing.
            if (maxWidth < 0)
                return newPanelList;
            Contenu contenu = getContenu();
            bool found = false;
            int posFirstChild = -1;
            for (int i = 0; i < contenu.getPanelChildren().size(); i++)
            {
                Panel child = (Panel)contenu.getPanelChildren().get(i);
                // Once the break point has been found, every later child goes to the next line.
                if (found)
                {
                    newPanelList.add(child);
                    continue;
                }
                // Children that end within the width stay where they are.
                if (child.getX() + child.getWidth() <= maxWidth)
                {
                    continue;
                }

                bool breakAdapt = child.isBreakablePanelBefore(maxWidth - child.getX(),
                        initialWidth);
                if (!breakAdapt)
                {
                    // A first child that cannot break stays on this line, and the break falls
                    // right after it.
                    if (i == 0)
                    {
                        found = true;
                        posFirstChild = i + 1;
                        continue;
                    }
                    // An unbreakable child that is not first moves whole to the next line.
                    newPanelList.add(child);
                    posFirstChild = i;
                }
                else 
                {
                    // A breakable child that starts past half the width moves whole, unless it is
                    // the first child. A first child stays, and the scan goes on with found still
                    // false.
                    if (child.getX() > maxWidth * 0.5)
                    {
                        if (i == 0){
                            continue;
                         }
                        newPanelList.add(child);
                        posFirstChild = i;
                   }
                    else if (child is TokenPanel)
                    {
                        TokenPanel tp = (TokenPanel)child;
                        // A token that starts in the first half is split at the width left over.
                        // The token stays at index i, and any remainder it returns gets the same
                        // parent and is moved.
                        TokenPanel newToken = tp.breakToken(maxWidth - child.getX(), initialWidth);
                        posFirstChild = i + 1;
                        if (newToken != null)
                        {
                            newToken.setParent(tp.getParent());
                            newPanelList.add(newToken);
                            posFirstChild = i + 1;
                        }
                    }
                    else if (child is RowPanel)
                    {
                        RowPanel rp = (RowPanel)child;
                        // A row child is shrunk in place and stays, so only the children after it
                        // move.
                        rp.shrinkPanelBefore(maxWidth - child.getX(), initialWidth);
                        posFirstChild = i + 1;
                    }
                    else
                    {
                        posFirstChild = i + 1;
                    }
                }
                found = true;
            }
            // If nothing is moving, the line is left untouched even when a break point was found.
            if (newPanelList.size() == 0)
                return newPanelList;
            if (posFirstChild > -1)
            {
                int maxIndex = contenu.getPanelChildren().size();
                // Removing at the same index again and again drops every child from posFirstChild
                // to the end, because each removal shifts the next child into that index.
                for (int i = posFirstChild; i < maxIndex; i++)
                {
                    contenu.getPanelChildren().remove(posFirstChild);
                }
            }
            verifyDuplicatesBreakOperators(newPanelList);
            calculateWidth();
            return newPanelList;

        }

        /// <summary>
        /// When the only panel to move is an IndentBean whose linebreakstyle is duplicate, the list
        /// is emptied and the caller receives nothing to move.
        /// </summary>
        private void verifyDuplicatesBreakOperators(List panelList)
        {
            if (panelList.size() == 1)
            {
                Panel child = (Panel)panelList.get(0);
                if (child.getBean() is IndentBean)
                {
                    IndentBean dest = (IndentBean)child.getBean();
                    if ("duplicate".Equals(dest.getLinebreakstyle()))
                    {
                        panelList.clear();
                    }
                }
            }
        }

        /// <summary>
        /// Inserts the given panels at the front of this line, in their list order, and sets this
        /// panel as the parent of each panel and its bean as the parent of each bean. Only the
        /// width is recalculated here; positions are not changed.
        /// </summary>
        public virtual void addPanelsToLine(List listOfPanels)
        {
            Contenu contenu = getContenu();
            List children = contenu.getPanelChildren();
            for (int i = 0; i < listOfPanels.size(); i++)
            {
                Panel tmp = (Panel)listOfPanels.get(i);
                tmp.setParent(this);
                tmp.getBean().setParentBean(getBean());
                children.add(i, tmp);
            }
            calculateWidth();
        }

        /// <summary>
        /// Shifts every child left so that the leading child sits at x 0. The leading child is the
        /// first one in ltr and the last one in rtl. For example, a leading x of 12 moves a child
        /// at 30 to 18. Height and width are recalculated whether or not anything moved.
        /// </summary>
        public virtual void moveToZeroX()
        {
            Contenu contenu = getContenu();
            int x = 0;
            int child = 0;
            if (contenu.getPanelChildren().size() > 0)
            {
                if ("rtl".Equals(getDir()))
                {
                    child = contenu.getPanelChildren().size() - 1;
                }
                else
                {
                    child = 0;
                }
                Panel panel = (Panel)contenu.getPanelChildren().get(child);
                x = panel.getX();
            }
            if (x != 0)
            {
                for (int i = 0; i < contenu.getPanelChildren().size(); i++)
                {
                    Panel tmp = (Panel)contenu.getPanelChildren().get(i);
                    tmp.setX(tmp.getX() - x);
                }
            }
            calculateHeight();
            calculateWidth();
        }

    }
}
