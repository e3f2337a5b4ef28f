/*
 * Defines the base layout node of a MathML renderer tree: each panel wraps one bean, owns a
 * Contenu holding its child panels and shapes, and links to its parent. calculateDimension drives
 * layout bottom-up: it measures dirty children first, then positions them, measures the panel's
 * extent and reference lines, and runs overridable stretch and line-breaking hooks. It repeats
 * while any step marks the panel changed. Setting the changed flag also sets it on every ancestor,
 * so a stretch deep in the tree reruns layout upward. Outer sizes add CSS margin, border and
 * padding, looked up at the bean's math size, around the Contenu's measured area.
 */
using System;
using System.Collections.Generic;
using quaberia.common;
using quaberia.common.dict;
using quaberia.common.util;
using quaberia.common.mathml.beans;
using quaberia.renderer.shapes;
using quaberia.renderer.panels;

namespace quaberia.renderer.panels {
    public class Panel {

        // the different states of this panel
        // when the panel is created, this is true
        private bool changedDimension = true;

        // the attributes of the panel
        private int panelX = 0;
        private int panelY = 0;
        private int insideMarginLeft = 0;
        private int insideMarginRight = 0;
        private int insideMarginTop = 0;
        private int insideMarginBottom = 0;
        /// <summary>
        /// Null only for the root; setChangedDimension and getRootPanel walk upward through this
        /// link.
        /// </summary>
        private Panel parent = null;

        // the bean
        private MathMLBean mathMLBean = null;

        // the list of the children and shape of this panel
        private Contenu contenu = null;

        //list of background shapes for drawing background
        private java.util.List bgShapeList = new java.util.ArrayList();

        //multiLine
        private bool multiline = false;

        public Panel(MathMLBean _bean, Panel _parent) {
            this.mathMLBean = _bean;
            this.parent = _parent;
            this.contenu = new Contenu(_bean);
        }

        public virtual bool isChangedDimension() {
            return changedDimension;
        }


        /// <summary>
        /// Setting true also sets every ancestor's flag, recursively up to the root, so their
        /// layout loops run again; setting false touches only this panel.
        /// </summary>
        public virtual void setChangedDimension(bool _changedDimension) {
            if (_changedDimension && parent != null)
                parent.setChangedDimension(true);
            changedDimension = _changedDimension;
        }


        public virtual void addChildrenToPanel() {
            contenu.addChildrenToPanel(this);
        }


        /// <summary>
        /// Loops until a whole pass ends with the flag still false. The flag is cleared before
        /// positioning, so any later step that calls setChangedDimension(true), directly or through
        /// a child, forces another pass; continue jumps straight to the while test.
        /// endCalculateDimension runs only in a pass where vertical stretch, horizontal stretch and
        /// line breaking all left the flag false. A hook that raised the flag on every pass would
        /// never end the loop, which is why UnderPanel guards its own re-trigger with a one-time
        /// flag.
        /// </summary>
        public virtual void calculateDimension() {
            do {
                calculateChildrenDimension();

                setChangedDimension(false);

                positionChildren();

                calculateWidth();
                calculateHeight();
                calculateAxisLine();
                calculateBaseline();
                calculateSuperscriptLine();

                saveOneTimeBeforeStretch();

                stretchChildrenVertical();

                if (!isChangedDimension()) {
                    stretchChildrenHorizontal();
                    if (isChangedDimension()) {
                        continue;
                    }

                    maxWidthLineBreaking();
                    if (isChangedDimension()) {
                        continue;
                    }
                    endCalculateDimension();
                }

            } while(isChangedDimension());
        }
		
		
		/// <summary>
		/// Only children whose flag is set are recomputed; a clean child keeps its previous size
		/// and reference lines.
		/// </summary>
		public virtual void calculateChildrenDimension() {
            for (int i = 0; i < contenu.getPanelChildren().size(); i++) {
                Panel p = (Panel) contenu.getPanelChildren().get(i);
                if (p.isChangedDimension()) {
                    p.calculateDimension();
                }
            }
        }
		
		
		public virtual void positionChildren() {
            // Compares the bean's dir style as a string; any other value, including null, lays
            // children out left to right.
            if ("rtl" == getDir()) {
                contenu.putChildrenOneAfterOneRTL();
            } else {
                contenu.putChildrenOneAfterOneLTR();
            }
        }
		
		
		/// <summary>
		/// Width is the rightmost extent of any child panel or shape, measured in content
		/// coordinates, plus insideMarginRight; e.g. children at x 0 width 10 and x 12 width 5 give
		/// 17, and a right inside margin of 2 gives 19. With no children or shapes the width is
		/// just that margin.
		/// </summary>
		public virtual void calculateWidth() {
            int maxWidth = 0;
            for (int i = 0; i < contenu.getPanelChildren().size(); i++) {
                Panel p = (Panel) contenu.getPanelChildren().get(i);
                if (p.getX() + p.getWidth() > maxWidth)
                    maxWidth = p.getX() + p.getWidth();
            }
            for (int i = 0; i < contenu.getShapeList().size(); i++) {
                QuabeRiaShape shape = (QuabeRiaShape) contenu.getShapeList().get(i);
                if (shape.getX() + shape.getWidth() > maxWidth)
                    maxWidth = shape.getX() + shape.getWidth();
            }
            maxWidth += insideMarginRight;
            contenu.setContenuWidth(maxWidth);
        }
		
		
		/// <summary>
		/// Same scan as calculateWidth done vertically: the lowest bottom edge among children and
		/// shapes, plus insideMarginBottom.
		/// </summary>
		public virtual void calculateHeight() {
            int maxHeight = 0;
            for (int i = 0; i < contenu.getPanelChildren().size(); i++) {
                Panel p = (Panel) contenu.getPanelChildren().get(i);
                if (p.getY() + p.getHeight() > maxHeight)
                    maxHeight = p.getY() + p.getHeight();
            }
            for (int i = 0; i < contenu.getShapeList().size(); i++) {
                QuabeRiaShape shape = (QuabeRiaShape) contenu.getShapeList().get(i);
                if (shape.getY() + shape.getHeight() > maxHeight)
                    maxHeight = shape.getY() + shape.getHeight();
            }

            maxHeight += insideMarginBottom;
            contenu.setContenuHeight(maxHeight);
        }
		
		
		public virtual void calculateAxisLine() {
            // Default axis is half the content height, relative to the content area; getAxis adds
            // the top edge.
            contenu.setAxis(contenu.getContenuHeight() / 2);
        }
		
		
		/// <summary>
		/// Sets nothing here; subclasses override it to place the baseline in the Contenu.
		/// </summary>
		public virtual void calculateBaseline() {
        }
		
		
		/// <summary>
		/// By default the superscript line equals the baseline, which makes getSuperscriptline
		/// return just the top edge.
		/// </summary>
		public virtual void calculateSuperscriptLine() {
            contenu.setSuperscriptline(contenu.getBaseline());
        }


        public virtual void saveOneTimeBeforeStretch() {
            
        }
        
        
        public virtual void stretchChildrenVertical() {

        }
		
		public virtual void stretchChildrenHorizontal() {

        }


        public virtual void maxWidthLineBreaking() {

        }


        public virtual void endCalculateDimension() {

        }


        /// <summary>
        /// Recurses into every child; the base panel itself holds no stretch state to reset.
        /// </summary>
        public virtual void cleanupStretchy() {
            for (int i = 0; i < contenu.getPanelChildren().size(); i++) {
                Panel _panel = (Panel) contenu.getPanelChildren().get(i);
                _panel.cleanupStretchy();
            }
        }
		
		
		/// <summary>
		/// Converts the content-relative axis to panel coordinates by adding top margin, border and
		/// padding; e.g. content height 20 gives axis 10, and a top edge of 3 makes it 13.
		/// </summary>
		public virtual int getAxis() {
            return contenu.getAxis() + getHeightTop();
        }
		
		
		public virtual int getBaseline() {
            // Returns NOT_SET_VALUE as is rather than offsetting it, so callers can still test for
            // the sentinel.
            if (contenu.getBaseline() != RendererManager.NOT_SET_VALUE)
			return getHeightTop() + contenu.getBaseline();
            return RendererManager.NOT_SET_VALUE;
        }

        
        public virtual int getSuperscriptline() {
            // Result is top edge + baseline − superscriptline; e.g. top 2, baseline 15 and
            // superscriptline 5 give 12. If either value is unset, the top edge alone is returned.
            if (contenu.getBaseline() != RendererManager.NOT_SET_VALUE && contenu.getSuperscriptline() != RendererManager.NOT_SET_VALUE)
			    return getHeightTop() + contenu.getBaseline() - contenu.getSuperscriptline();
            return getHeightTop();
        }
		
		
		public virtual int getWidth() {
            // Outer width: measured content width plus left and right margin, border and padding.
            return contenu.getContenuWidth() + addAllWidth();
        }
		
		
		public virtual int getHeight() {
            return contenu.getContenuHeight() + addAllHeight();
        }
		
		
		public virtual int addAllHeight() {
            return getHeightTop() + getHeightBottom();
        }
		
		
		private int addAllWidth() {
            return getWidthLeft() + getWidthRight();
        }
		
		
		public virtual int getHeightTop() {
            return getMargin_top() + getBorder_width_top() + getPadding_top();
        }
		
		
		public virtual int getHeightBottom() {
            return getMargin_bottom() + getBorder_width_bottom() + getPadding_bottom();
        }
		
		
		public virtual int getWidthLeft() {
            return getMargin_left() + getBorder_width_left() + getPadding_left();
        }
		
		
		public virtual int getWidthRight() {
            return getMargin_right() + getBorder_width_right() + getPadding_right();
        }
		
		
		/// <summary>
		/// Each margin, border and padding getter follows this pattern, passing the bean's math
		/// size to the CSSStyle lookup for that edge.
		/// </summary>
		public virtual int getMargin_top() {
            CSSStyle _cssstyle = mathMLBean.getCssstyle();
            MathMLStyle _style = mathMLBean.getStyle();
            return _cssstyle.getMargin_top(_style.getMathsize());
        }
		
		
		public virtual int getMargin_bottom() {
            CSSStyle _cssstyle = mathMLBean.getCssstyle();
            MathMLStyle _style = mathMLBean.getStyle();
            return _cssstyle.getMargin_bottom(_style.getMathsize());
        }
		
		
		public virtual int getMargin_left() {
            CSSStyle _cssstyle = mathMLBean.getCssstyle();
            MathMLStyle _style = mathMLBean.getStyle();
            return _cssstyle.getMargin_left(_style.getMathsize());
        }
		
		
		public virtual int getMargin_right() {
            CSSStyle _cssstyle = mathMLBean.getCssstyle();
            MathMLStyle _style = mathMLBean.getStyle();
            return _cssstyle.getMargin_right(_style.getMathsize());
        }
		
		
		public virtual int getBorder_width_top() {
            CSSStyle _cssstyle = mathMLBean.getCssstyle();
            MathMLStyle _style = mathMLBean.getStyle();
            return _cssstyle.getBorder_width_top(_style.getMathsize());
        }
		
		
		public virtual int getBorder_width_bottom() {
            CSSStyle _cssstyle = mathMLBean.getCssstyle();
            MathMLStyle _style = mathMLBean.getStyle();
            return _cssstyle.getBorder_width_bottom(_style.getMathsize());
        }
		
		
		public virtual int getBorder_width_left() {
            CSSStyle _cssstyle = mathMLBean.getCssstyle();
            MathMLStyle _style = mathMLBean.getStyle();
            return _cssstyle.getBorder_width_left(_style.getMathsize());
        }
		
		
		public virtual int getBorder_width_right() {
            CSSStyle _cssstyle = mathMLBean.getCssstyle();
            MathMLStyle _style = mathMLBean.getStyle();
            return _cssstyle.getBorder_width_right(_style.getMathsize());
        }
		
		
		private int getPadding_top() {
            CSSStyle _cssstyle = mathMLBean.getCssstyle();
            MathMLStyle _style = mathMLBean.getStyle();
            return _cssstyle.getPadding_top(_style.getMathsize());
        }
		
		
		private int getPadding_bottom() {
            CSSStyle _cssstyle = mathMLBean.getCssstyle();
            MathMLStyle _style = mathMLBean.getStyle();
            return _cssstyle.getPadding_bottom(_style.getMathsize());
        }
		
		
		private int getPadding_left() {
            CSSStyle _cssstyle = mathMLBean.getCssstyle();
            MathMLStyle _style = mathMLBean.getStyle();
            return _cssstyle.getPadding_left(_style.getMathsize());
        }
		
		
		private int getPadding_right() {
            CSSStyle _cssstyle = mathMLBean.getCssstyle();
            MathMLStyle _style = mathMLBean.getStyle();
            return _cssstyle.getPadding_right(_style.getMathsize());
        }


        /// <summary>
        /// Looks through rows that have exactly one child, recursively, until it reaches an
        /// operator bean and reports its integral flag; any other bean or row shape yields false.
        /// </summary>
        public static bool findIsIntegrale(MathMLBean _bean) {
            if (_bean is OBean) {
                OBean oBean = (OBean) _bean;
                return oBean.getOperatorStyle().isIntegral();
            } else if (_bean is RowBean) {
                RowBean rowBean = (RowBean) _bean;
                java.util.List children = rowBean.getChildren();
                if (children != null && children.size() == 1) {
                    MathMLBean child = (MathMLBean) (children.get(0));
                    return findIsIntegrale(child);
                }
            }
            return false;
        }

        /// <summary>
        /// Unwraps single-child rows the same way, but stops on whatever bean remains and returns
        /// that bean's italic style.
        /// </summary>
        public virtual bool findIsItalic(MathMLBean _bean) {
            if (_bean is RowBean) {
                RowBean rowBean = (RowBean) _bean;
                java.util.List children = rowBean.getChildren();
                if (children != null && children.size() == 1) {
                    MathMLBean child = (MathMLBean) (children.get(0));
                    return findIsItalic(child);
                }
            }
            return _bean.getStyle().isItalic();
        }

        /// <summary>
        /// Base panels never stretch; subclasses override these queries together with the
        /// stretchContent hooks.
        /// </summary>
        public virtual bool isVerticalStretchy() {
            return false;
        }


        public virtual bool isHorizontalStretchy() {
            return false;
        }


        public virtual bool hasIsOnlyText() {
            return false;
        }


        public virtual double getMaxMathsize() {
            return 0;
        }


        public virtual void stretchContentVertical(int _maxHeight) {
            
        }


        public virtual void stretchContentHorizontal(int _maxWidth) {
            
        }


        public virtual string getId() {
            return mathMLBean.getId();
        }

        /// <summary>
        /// Depth-first search in child order, checking this panel first; returns the first match,
        /// or null for a null id or when nothing matches.
        /// </summary>
        public Panel getPanelWithId(string _id) {

            if (_id == null)
			return null;
            if (_id.Equals(getId()))
			return this;

            for (int i = 0; i < contenu.getPanelChildren().size(); i++) {
                Panel childPanel = (Panel) contenu.getPanelChildren().get(i);
                Panel childPanelTest = childPanel.getPanelWithId(_id);
                if (childPanelTest != null)
				return childPanelTest;
            }

            return null;
        }


        public Panel getParent() {
            return parent;
        }


        public virtual void setParent(Panel _parent) {
            this.parent = _parent;
        }


        /// <summary>
        /// Follows parent links to the topmost ancestor; a panel with no parent is its own root.
        /// </summary>
        public Panel getRootPanel() {
            Panel _parent = getParent();
            while(_parent != null) {
                if (_parent.getParent() == null)
				return _parent;
                _parent = _parent.getParent();
            }
            return this;
        }


        // owerwrite to break line wrapping
        public virtual bool isBreakablePanelBefore(int _maxWidth, int _initialWidth) {
            // The base answer false means no line break is offered before this panel.
            return false;
        }

        public virtual int getX() {
            return panelX;
        }

        public virtual void setX(int _x) {
            this.panelX = _x;
        }

        public virtual int getY() {
            return panelY;
        }

        public virtual void setY(int _y) {
            this.panelY = _y;
        }

        public virtual Contenu getContenu() {
            return contenu;
        }

        public virtual void setContenu(Contenu _contenu) {
            this.contenu = _contenu;
        }

        public virtual java.util.List getBgShapeList() {
            return bgShapeList;
        }

        public virtual MathMLBean getBean() {
            return mathMLBean;
        }

        public virtual string getDir() {
            return mathMLBean.getStyle().getDir();
        }

        public virtual int getInsideMarginLeft() {
            return insideMarginLeft;
        }

        public virtual void setInsideMarginLeft(int _insideMarginLeft) {
            this.insideMarginLeft = _insideMarginLeft;
        }

        public virtual int getInsideMarginRight() {
            return insideMarginRight;
        }

        public virtual void setInsideMarginRight(int _insideMarginRight) {
            this.insideMarginRight = _insideMarginRight;
        }

        public virtual int getInsideMarginTop() {
            return insideMarginTop;
        }

        public virtual void setInsideMarginTop(int _insideMarginTop) {
            this.insideMarginTop = _insideMarginTop;
        }

        public virtual int getInsideMarginBottom() {
            return insideMarginBottom;
        }

        public virtual void setInsideMarginBottom(int _insideMarginBottom) {
            this.insideMarginBottom = _insideMarginBottom;
        }

        /// <summary>
        /// Concatenates the children's text recursively; a panel with no children yields an empty
        /// string.
        /// </summary>
        public virtual string toString() {
            string s = "";
            for (int i = 0; i < contenu.getPanelChildren().size(); i++) {
                Panel child = (Panel) (contenu.getPanelChildren().get(i));
                s += child.toString();
            }
            return s;
        }

        public virtual bool isMultiline() {
            return multiline;
        }

        public virtual void setMultiline(bool _multiline) {
            this.multiline = _multiline;
        }


        /// <summary>
        /// Splits a space-separated attribute into exactly maxNumbers lengths and repeats the last
        /// given value to fill the remaining slots; e.g. "1 2" with maxNumbers 4 gives the
        /// converted lengths of 1, 2, 2, 2. A null or empty value gives all zeros.
        /// </summary>
        public virtual int[] getMultipleLengthValues(string _value, int maxNumbers, double _parentFontSize) {
            int [] ret = new int [maxNumbers];
            if (_value == null|| _value.Length == 0)
			return ret;

            // Double spaces are replaced first so that a doubled separator does not produce an
            // empty token.
            _value = StringUtil.replace(_value, "  ", " ");
            string [] values = _value.Split(' ');
            for (int j = 0; j < ret.Length; j++) {
                if (j < values.Length) {
                    ret [j] = (int) LengthUtil.getLength(values [j], _parentFontSize);
                } else {
                    // j is at least 1 here, because a non-empty string splits into at least one
                    // token.
                    ret [j] = ret [j - 1];
                }
            }
            return ret;
        }


        /// <summary>
        /// String counterpart of getMultipleLengthValues with the same fill rule; null or empty
        /// input leaves every slot null.
        /// </summary>
        public virtual string[] getMultipleStringValues(string _value, int maxNumbers) {
            string[] ret =  new string[maxNumbers];
            if (_value == null || _value.Length == 0)
			return ret;

            _value = StringUtil.replace(_value, "  ", " ");
            string [] values = _value.Split(' ');
            for (int j = 0; j < ret.Length; j++) {
                if (j < values.Length) {
                    ret [j] = values[j];
                } else {
                    ret [j] = ret [j - 1];
                }
            }
            return ret;
        }


        public virtual bool isAxisOperator() {
            // Only operator beans can be axis operators; the flag comes from their operator style.
            if (mathMLBean is OBean) {
                OBean oBean = (OBean) mathMLBean;
                return oBean.getOperatorStyle().getIsAxisOperator();
            }
            return false;
        }

        public virtual bool isStretchedVertical() {
            return false;
        }


    }
}
