/*
 * Holds the laid-out content of one renderer panel: its MathMLBean, the child Panels built from
 * that bean's children, extra shapes, its own size, and its baseline, axis and superscript lines,
 * which start as RendererManager.NOT_SET_VALUE. addChildrenToPanel fills the child list first; the
 * other methods then place children by setting or shifting x and y, in a row, on a shared baseline
 * or axis, or centred. returnXToZero and returnYToZero shift children and shapes together so the
 * smallest coordinate becomes zero.
 */
using System;
using System.Collections.Generic;
using quaberia.common.mathml.beans;
using quaberia.renderer.shapes;
using quaberia.common.util;

namespace quaberia.renderer.panels {

    public class Contenu {

        private int width = 0;
        private int height = 0;
        private MathMLBean bean = null;
        /// <summary>
        /// Holds Panel instances typed as Object; every method here casts each entry to Panel, so
        /// anything else in the list throws InvalidCastException during layout.
        /// </summary>
        private List<Object> panelChildren = new List<Object>();
        /// <summary>
        /// Holds QuabeRiaShape instances typed as Object; the shape methods cast each entry to
        /// QuabeRiaShape.
        /// </summary>
        private List<Object> shapeList = new List<Object>();
        private int baseline = RendererManager.NOT_SET_VALUE, axis = RendererManager.NOT_SET_VALUE, superscriptline = RendererManager.NOT_SET_VALUE;

        public Contenu(MathMLBean _bean) {
            bean = _bean;
        }

        /// <summary>
        /// Builds one child Panel per child bean through RendererManager.generatePanelStructure and
        /// appends it, so a second call adds a second set; a null children list leaves the list
        /// unchanged.
        /// </summary>
        public virtual void addChildrenToPanel(Panel panel) {
            List<Object> children = bean.getChildren();
            if (children != null) {
                for (int i = 0; i < children.Count; i++) {
                    MathMLBean childBean = (MathMLBean)children[i];
                    Panel childPanel = RendererManager.generatePanelStructure(childBean, panel);
                    panelChildren.Add(childPanel);
                }
            }
        }

        /// <summary>
        /// Lays children left to right at y 0, each starting where the previous one ends: widths
        /// 10, 20 and 5 give x 0, 10 and 30.
        /// </summary>
        public virtual void putChildrenOneAfterOneLTR() {
            int newX = 0;
            for (int i = 0; i < this.getPanelChildren().Count; i++) {
                Panel childPanel = (Panel)this.getPanelChildren()[i];
                childPanel.setX(newX);
                newX += childPanel.getWidth();
                childPanel.setY(0);
            }
        }

        /// <summary>
        /// Walks the list backwards so the last child sits at x 0: widths 10, 20 and 5 give the
        /// first child x 25, the second x 5 and the third x 0.
        /// </summary>
        public virtual void putChildrenOneAfterOneRTL() {
            int newX = 0;
            for (int i = this.getPanelChildren().Count - 1; i > -1; i--) {
                Panel childPanel = (Panel)this.getPanelChildren()[i];
                childPanel.setX(newX);
                newX += childPanel.getWidth();
                childPanel.setY(0);
            }
        }

        /// <summary>
        /// Only children without a baseline move, each to a y that puts its own axis on the axis
        /// found among the baseline children, so those must already have their y set.
        /// </summary>
        public virtual void moveChildrenOnAxis() {
            int axisChildren = getAxisForBaselineChildren();
            for (int i = 0; i < this.getPanelChildren().Count; i++) {
                Panel childPanel = (Panel)this.getPanelChildren()[i];
                if (childPanel.getBaseline() == RendererManager.NOT_SET_VALUE) {
                    childPanel.setY(axisChildren - childPanel.getAxis());
                }
            }
        }

        /// <summary>
        /// Finds the smallest y among children not stretched vertically and moves every stretched
        /// child to it; if no child is counted the minimum stays at its -NOT_SET_VALUE start and
        /// nothing moves.
        /// </summary>
        public virtual void centerStretchedOperators() {
            int minValueY = -RendererManager.NOT_SET_VALUE;
            for (int i = 0; i < this.getPanelChildren().Count; i++) {
                Panel childPanel = (Panel)this.getPanelChildren()[i];
                if (childPanel.isStretchedVertical()) {
                    continue;
                }
                if (childPanel.getY() < minValueY) {
                    minValueY = childPanel.getY();
                }
            }
            if (minValueY == -RendererManager.NOT_SET_VALUE) return;
            for (int i = 0; i < this.getPanelChildren().Count; i++) {
                Panel childPanel = (Panel)this.getPanelChildren()[i];
                if (childPanel.isStretchedVertical()) {
                    childPanel.setY(minValueY);
                }
            }
        }

        /// <summary>
        /// Returns at the first axis operator, as its y plus axis; otherwise uses y plus axis of
        /// the child with the largest baseline, keeping the earlier one on a tie since the test is
        /// strict, and returns 0 if no child has a baseline.
        /// </summary>
        private int getAxisForBaselineChildren() {
            int axisValue = RendererManager.NOT_SET_VALUE;
            int oldAxisValue = 0;
            for (int i = 0; i < this.getPanelChildren().Count; i++) {
                Panel childPanel = (Panel)this.getPanelChildren()[i];
                if (childPanel.isAxisOperator()) {
                    return childPanel.getY() + childPanel.getAxis();
                }
                if (childPanel.getBaseline() != RendererManager.NOT_SET_VALUE) {
                    if (childPanel.getBaseline() > axisValue) {
                        axisValue = childPanel.getBaseline();
                        oldAxisValue = childPanel.getY() + childPanel.getAxis();
                    }
                }
            }
            return oldAxisValue;
        }

        /// <summary>
        /// Sets the same y on every child; putChildrenOnX does the same for x, while
        /// moveChildrenOnX and moveChildrenOnY shift by an offset and keep relative positions.
        /// </summary>
        public virtual void putChildrenOnY(int newY) {
            for (int i = 0; i < this.getPanelChildren().Count; i++) {
                Panel childPanel = (Panel)this.getPanelChildren()[i];
                childPanel.setY(newY);
            }
        }

        public virtual void putChildrenOnX(int newX) {
            for (int i = 0; i < this.getPanelChildren().Count; i++) {
                Panel childPanel = (Panel)this.getPanelChildren()[i];
                childPanel.setX(newX);
            }
        }

        public virtual void putChildOnY(Panel child, int newY) {
            child.setY(newY);
        }

        public virtual void moveChildrenOnX(int diff) {
            for (int i = 0; i < this.getPanelChildren().Count; i++) {
                Panel childPanel = ((Panel) this.getPanelChildren()[i]);
                childPanel.setX(childPanel.getX() + diff);
            }
        }

        public virtual void moveChildrenOnY(int diff) {
            for (int i = 0; i < this.getPanelChildren().Count; i++) {
                Panel childPanel = (Panel)this.getPanelChildren()[i];
                childPanel.setY(childPanel.getY() + diff);
            }
        }

        /// <summary>
        /// Delegates to each shape's moveAllOnX, so overrides such as LineShape's also move their
        /// end points.
        /// </summary>
        public virtual void moveShapeOnX(int diff) {
            for (int i = 0; i < this.getShapeList().Count; i++) {
                QuabeRiaShape childShape = (QuabeRiaShape)this.getShapeList()[i];
                childShape.moveAllOnX(diff);
            }
        }

        public virtual void moveShapeOnY(int diff) {
            for (int i = 0; i < this.getShapeList().Count; i++) {
                QuabeRiaShape childShape = (QuabeRiaShape)this.getShapeList()[i];
                childShape.moveAllOnY(diff);
            }
        }

        /// <summary>
        /// Needs the content height set first; integer division rounds down, so height 30 and child
        /// height 11 give y 9, and a taller child gets a negative y.
        /// </summary>
        public virtual void centerAllChildrenOnY() {
            for (int i = 0; i < this.getPanelChildren().Count; i++) {
                Panel childPanel = (Panel)this.getPanelChildren()[i];
                childPanel.setY((getContenuHeight() - childPanel.getHeight()) / 2);
            }
        }

        /// <summary>
        /// Children with a baseline move so it lands on newBaseline: newBaseline 20 and child
        /// baseline 15 give y 5; the rest stay put.
        /// </summary>
        public virtual void moveChildrenOnBaseline(int newBaseline) {
            for (int i = 0; i < this.getPanelChildren().Count; i++) {
                Panel childPanel = (Panel)this.getPanelChildren()[i];
                if (childPanel.getBaseline() != RendererManager.NOT_SET_VALUE) {
                    childPanel.setY(newBaseline - childPanel.getBaseline());
                }
            }
        }

        /// <summary>
        /// Takes the first child in list order with a baseline, so it must run after positioning;
        /// with none the current baseline is kept.
        /// </summary>
        public virtual void setBaselineFromFirstChild() {
            for (int i = 0; i < this.getPanelChildren().Count; i++) {
                Panel childPanel = (Panel)this.getPanelChildren()[i];
                if (childPanel.getBaseline() != RendererManager.NOT_SET_VALUE) {
                    setBaseline(childPanel.getY() + childPanel.getBaseline());
                    break;
                }
            }
        }

        /// <summary>
        /// Subtracts the smallest y over children and shapes from all of them and returns that
        /// minimum: children at -4 and 3 and a shape at 2 end at 0, 7 and 6, returning -4. With no
        /// children or shapes the -NOT_SET_VALUE start value is returned.
        /// </summary>
        public virtual int returnYToZero() {
            int minYValue = -RendererManager.NOT_SET_VALUE;
            for (int i = 0; i < this.getPanelChildren().Count; i++) {
                Panel panelChild = (Panel)this.getPanelChildren()[i];
                if (panelChild.getY() < minYValue) {
                    minYValue = panelChild.getY();
                }
            }
            for (int i = 0; i < this.getShapeList().Count; i++) {
                QuabeRiaShape shape = (QuabeRiaShape)this.getShapeList()[i];
                if (shape.getY() < minYValue) {
                    minYValue = shape.getY();
                }
            }
            if (minYValue != 0) {
                for (int i = 0; i < this.getPanelChildren().Count; i++) {
                    Panel panelChild = (Panel)this.getPanelChildren()[i];
                    panelChild.setY(panelChild.getY() - minYValue);
                }
                for (int i = 0; i < this.getShapeList().Count; i++) {
                    QuabeRiaShape shape = (QuabeRiaShape)this.getShapeList()[i];
                    shape.moveAllOnY(-minYValue);
                }
            }
            return minYValue;
        }

        /// <summary>
        /// Same as returnYToZero along x: the smallest x over children and shapes is subtracted
        /// from all of them and returned.
        /// </summary>
        public virtual int returnXToZero() {
            int minXValue = -RendererManager.NOT_SET_VALUE;
            for (int i = 0; i < this.getPanelChildren().Count; i++) {
                Panel panelChild = (Panel)this.getPanelChildren()[i];
                if (minXValue > panelChild.getX()) {
                    minXValue = panelChild.getX();
                }
            }
            for (int i = 0; i < this.getShapeList().Count; i++) {
                QuabeRiaShape shape = (QuabeRiaShape)this.getShapeList()[i];
                if (shape.getX() < minXValue) {
                    minXValue = shape.getX();
                }
            }
            if (minXValue != 0) {
                for (int i = 0; i < this.getPanelChildren().Count; i++) {
                    Panel panelChild = (Panel)this.getPanelChildren()[i];
                    panelChild.setX(panelChild.getX() - minXValue);
                }
                for (int i = 0; i < this.getShapeList().Count; i++) {
                    QuabeRiaShape shape = (QuabeRiaShape)this.getShapeList()[i];
                    shape.moveAllOnX(-minXValue);
                }
            }
            return minXValue;
        }

        public virtual MathMLBean getBean() {
            return this.bean;
        }
        public virtual void setBean(MathMLBean _bean) {
            this.bean = _bean;
        }

        public virtual List<Object> getPanelChildren() {
            return this.panelChildren;
        }

        public virtual void setPanelChildren(List<Object> _panelChildren) {
            this.panelChildren = _panelChildren;
        }

        public virtual List<Object> getShapeList() {
            return this.shapeList;
        }

        public virtual void setShapeList(List<Object> _shapeList) {
            this.shapeList = _shapeList;
        }

        public virtual int getContenuWidth() {
            return this.width;
        }

        public virtual void setContenuWidth(int _width) {
            this.width = _width;
        }

        public virtual int getContenuHeight() {
            return this.height;
        }

        public virtual void setContenuHeight(int _height) {
            this.height = _height;
        }

        public virtual int getAxis() {
            return this.axis;
        }

        public virtual void setAxis(int _axis) {
            this.axis = _axis;
        }

        public virtual int getBaseline() {
            return this.baseline;
        }

        public virtual void setBaseline(int _baseline) {
            this.baseline = _baseline;
        }

        public virtual int getSuperscriptline() {
            return this.superscriptline;
        }

        public virtual void setSuperscriptline(int _superscriptline) {
            this.superscriptline = _superscriptline;
        }

        /// <summary>
        /// Skips vertically stretchy children; if all are skipped or there are none, the
        /// -NOT_SET_VALUE start value is returned.
        /// </summary>
        public virtual int getMinYNoStretchy() {
            int minY = -RendererManager.NOT_SET_VALUE;
            for (int i = 0; i < this.getPanelChildren().Count; i++) {
                Panel childPanel = (Panel)this.getPanelChildren()[i];
                if (childPanel.isVerticalStretchy()) {
                    continue;
                }
                if (minY > childPanel.getY()) {
                    minY = childPanel.getY();
                }
            }
            return minY;
        }

        /// <summary>
        /// Largest bottom edge, y plus height, of non-stretchy children; it starts at 0, so it is
        /// never negative and is 0 when no child counts.
        /// </summary>
        public virtual int getMaxYNoStretchy() {
            int maxY = 0;
            for (int i = 0; i < this.getPanelChildren().Count; i++) {
                Panel childPanel = (Panel)this.getPanelChildren()[i];
                if (childPanel.isVerticalStretchy()) {
                    continue;
                }
                if (maxY < childPanel.getY() + childPanel.getHeight()) {
                    maxY = childPanel.getY() + childPanel.getHeight();
                }
            }
            return maxY;
        }
    }
}
