/*
 * Splits a row's children into RowLineBeans at beans that carry a linebreak attribute, so each
 * line can be styled and indented on its own. addChild routes every incoming child into the
 * current line held in lastRow and opens new lines through createAddLine. Each new line gets a
 * copied style, the row's linestyle attributes and the indent settings of the breaking bean.
 * Breaking beans may also carry first and last indent values. These are kept on the row and, in
 * copyParentStyle, pushed onto the first and last lines after empty lines are dropped.
 */
using System;
using System.Collections.Generic;

namespace quaberia.common.mathml.beans
{
    public class RowBean : MathMLBean
    {
        
        private string rowalign; //top,center,bottom,baseline,axis
        private string linestyle;
        private string lineleading;

        private string indentalignfirst;
        private string indentshiftfirst;
        private string indenttargetfirst;
        private string indentalignlast;
        private string indentshiftlast;
        private string indenttargetlast;

        /// <summary>
        /// Line currently receiving children. It stays null until the first addChild, which creates
        /// the first line without indent settings.
        /// </summary>
        private RowLineBean lastRow = null;
        /// <summary>
        /// Counter for line ids. It starts at 1, grows by one per created line and is not reset
        /// when copyParentStyle removes an empty line.
        /// </summary>
        private int currentIdLine = 1;

        public RowBean(BaseBean parentBox) : base(parentBox)
        {
        }
        /// <summary>
        /// Every child is cast to RowLineBean, which holds as long as children arrive only through
        /// addChild. Empty lines are removed first, such as one opened after a trailing break with
        /// linebreakstyle after. i is stepped back after a removal so the element that slides into
        /// slot i is not skipped. The first and last overrides are applied after the base styling.
        /// </summary>
        public override void copyParentStyle(MathMLStyle _styleParent)
        {
            java.util.List childBoxes = getChildren();
            if (childBoxes != null)
            {
                for (int i = 0; i < childBoxes.size(); i++)
                {
                    RowLineBean childBox = (RowLineBean)childBoxes.get(i);
                    if (childBox.getChildren() == null || childBox.getChildren().size() == 0)
                    {
                        childBoxes.remove(i);
                        i--;
                    }
                }
            }
            base.copyParentStyle(_styleParent);

            setTargetFirstLast();
        }
        /// <summary>
        /// With a single line, only the first-line values are applied; the last-line values need at
        /// least two lines. Only non-null values override what the line already got from
        /// createAddLine.
        /// </summary>
        private void setTargetFirstLast()
        {
            java.util.List childBoxes = getChildren();
            if (childBoxes != null)
            {
                if (childBoxes.size() > 0)
                {
                    
                    RowLineBean first = (RowLineBean)childBoxes.get(0);
                    if (indentalignfirst != null)
                    {
                        first.setIndentalign(indentalignfirst);
                    }
                    if (indentshiftfirst != null)
                    {
                        first.setIndentshift(indentshiftfirst);
                    }
                    if (indenttargetfirst != null)
                    {
                        first.setIndenttarget(indenttargetfirst);
                    }
                }
                if (childBoxes.size() > 1)
                {
                    RowLineBean last = (RowLineBean)childBoxes.get(childBoxes.size() - 1);
                    if (indentalignlast != null)
                    {
                        last.setIndentalign(indentalignlast);
                    }
                    if (indentshiftlast != null)
                    {
                        last.setIndentshift(indentshiftlast);
                    }
                    if (indenttargetlast != null)
                    {
                        last.setIndenttarget(indenttargetlast);
                    }
                }
            }
        }
        /// <summary>
        /// linebreakstyle decides where the breaking bean goes. With after, it stays at the end of
        /// the current line and the method returns. With duplicate, the same bean object ends the
        /// current line and, through the final add, also starts the new one. Any other value, null
        /// included, starts the new line with it. Example: a, b (break after), c gives lines [a, b]
        /// and [c]; with duplicate it gives [a, b] and [b, c].
        /// </summary>
        public override void addChild(BaseBean newBox)
        {
            if (lastRow == null)
            {
                lastRow = createAddLine(null);
            }
            if (newBox is IndentBean)
            {
                IndentBean inBean = (IndentBean)newBox;
                if (inBean.getLinebreak() != null)
                {
                    if (inBean is OBean)
                    {
                        OBean oBean = (OBean)inBean;
                        // Runs before the bean is placed, so the replaced character is what lands
                        // in the line.
                        oBean.updateLinebreakmultchar();
                    }

                    if ("after".Equals(inBean.getLinebreakstyle()))
                    {
                        lastRow.addChild(newBox);
                        lastRow = createAddLine(inBean);
                        return;
                    }
                    else if ("duplicate".Equals(inBean.getLinebreakstyle()))
                    {
                        lastRow.addChild(newBox);
                        lastRow = createAddLine(inBean);
                    }
                    else
                    {
                        lastRow = createAddLine(inBean);
                    }
                }
            }
            lastRow.addChild(newBox);
        }
        /// <summary>
        /// Example ids: a row with id r1 produces lines r1l1, r1l2 and so on. Each line gets its
        /// own copy of the row style, so loadStyleAttributes applies linestyle without touching the
        /// row. A first or last align on the breaking bean also overwrites the row-level values,
        /// using that bean's plain indenttarget as the target. The line is added through the base
        /// addChild, which bypasses this class's routing.
        /// </summary>
        public virtual RowLineBean createAddLine(IndentBean inBean)
        {
            RowLineBean newline = new RowLineBean(this);
            newline.setId(getId() + "l" + currentIdLine);
            currentIdLine++;
            newline.setCurrentDefStyle(getCurrentDefStyle());
            newline.setStyle(getStyle().getCopy());
            CreateBeansFromMathML.loadStyleAttributes(linestyle, newline);

            if (inBean != null)
            {
                newline.setIndentalign(inBean.getIndentalign());
                newline.setIndentshift(inBean.getIndentshift());
                newline.setIndenttarget(inBean.getIndenttarget());
                if (inBean.getIndentalignfirst() != null)
                {
                    indentalignfirst = inBean.getIndentalignfirst();
                    indentshiftfirst = inBean.getIndentshiftfirst();
                    indenttargetfirst = inBean.getIndenttarget();
                }
                if (inBean.getIndentalignlast() != null)
                {
                    indentalignlast = inBean.getIndentalignlast();
                    indentshiftlast = inBean.getIndentshiftlast();
                    indenttargetlast = inBean.getIndenttarget();
                }
            }
            base.addChild(newline);
            return newline;
        }

        public virtual string getRowalign()
        {
            return rowalign;
        }
        /// <summary>
        /// Accepts only top, center, bottom, baseline and axis after lowercasing, so CENTER is
        /// stored as center. Null or any other value leaves the previous rowalign in place.
        /// </summary>
        public virtual void setRowalign(string _rowalign)
        {
            if (_rowalign == null)
                return;

            _rowalign = _rowalign.ToLower();
            if (_rowalign.Equals("top") || _rowalign.Equals("center") ||
                _rowalign.Equals("bottom") || _rowalign.Equals("baseline") ||
                _rowalign.Equals("axis"))
            {
                rowalign = _rowalign;
            }
        }
        
        /// <summary>
        /// Delegates to the child when there is exactly one, normally the single line. With zero or
        /// several lines the row is not an accent. getMovablelimits below follows the same rule.
        /// </summary>
        public override bool isAccent()
        {
            java.util.List childBoxes = getChildren();
            if (childBoxes != null && childBoxes.size() == 1) {
                MathMLBean childBox = (MathMLBean)childBoxes.get(0);
                return childBox.isAccent();
            } else {
                return false;
            }
        }
        public override bool getMovablelimits()
        {
            java.util.List childBoxes = getChildren();
            if (childBoxes != null && childBoxes.size() == 1) {
                MathMLBean childBox = (MathMLBean)childBoxes.get(0);
                return childBox.getMovablelimits();
            } else {
                return false;
            }
        }

        public virtual string getIndentalignfirst()
        {
            return indentalignfirst;
        }
        public virtual void setIndentalignfirst(string _indentalignfirst)
        {
            this.indentalignfirst = _indentalignfirst;
        }

        public virtual string getIndentshiftfirst()
        {
            return indentshiftfirst;
        }
        public virtual void setIndentshiftfirst(string _indentshiftfirst)
        {
            this.indentshiftfirst = _indentshiftfirst;
        }

        public virtual string getIndentalignlast()
        {
            return indentalignlast;
        }
        public virtual void setIndentalignlast(string _indentalignlast)
        {
            this.indentalignlast = _indentalignlast;
        }

        public virtual string getIndentshiftlast()
        {
            return indentshiftlast;
        }
        public virtual void setIndentshiftlast(string _indentshiftlast)
        {
            this.indentshiftlast = _indentshiftlast;
        }

        public virtual void setLinestyle(string _linestyle)
        {
            this.linestyle = _linestyle;
        }

        public virtual string getLinestyle()
        {
            return linestyle;
        }

        public virtual string getIndenttargetfirst()
        {
            return indenttargetfirst;
        }

        public virtual string getIndenttargetlast()
        {
            return indenttargetlast;
        }

        public virtual string getLineleading()
        {
            return lineleading;
        }
        public virtual void setLineleading(string _lineleading)
        {
            this.lineleading = _lineleading;
        }
    }
}
