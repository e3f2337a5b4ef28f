/*
 * Represents a table cell panel with its row and column spans, which are read from the bean once
 * in the constructor, and its grid position, which is given through the rowline and colline
 * setters. getRowSpanHeight combines these to find the height that one spanned row takes.
 */
using quaberia.common.dict;
using quaberia.common.mathml.beans;

namespace quaberia.renderer.panels
{
    public class TdPanel : RowPanel
    {
        private int rowspan = 1;

        private int colspan = 1;

        private int rowline = 0;

        private int colline = 0;

        public TdPanel(MathMLBean _bean, Panel _parent) : base(_bean, _parent)
        {
            TdBean tdBean = (TdBean)getBean();
            if (tdBean.getRowspan() != null)
            {
                // The span attribute goes through LengthUtil.getLength with 1.0 passed in, and the
                // result is truncated to an int. Cells without the attribute keep a span of 1.
                rowspan = (int)(((double)LengthUtil.getLength(tdBean.getRowspan(), 1.0D)));
            }
            if (tdBean.getColumnspan() != null)
            {
                colspan = (int)(((double)LengthUtil.getLength(tdBean.getColumnspan(), 1.0D)));
            }
        }

        public virtual int getRowspan()
        {
            return rowspan;
        }

        public virtual int getColspan()
        {
            return colspan;
        }

        public virtual int getRowline()
        {
            return rowline;
        }

        public virtual void setRowline(int _rowline)
        {
            rowline = _rowline;
        }

        public virtual int getColline()
        {
            return colline;
        }

        public virtual void setColline(int _colline)
        {
            colline = _colline;
        }

        public virtual int getRowSpanHeight(int[] _rowSpaces)
        {
            // The row gaps that lie inside the span are removed first, and the remaining height is
            // shared evenly. For rowspan 3, height 100 and gaps of 5 and 5 starting at rowline,
            // the result is (100 - 10) / 3 = 30. _rowSpaces must hold entries from rowline to
            // rowline + rowspan - 2.
            if (rowspan < 2) return getHeight();
            int space = 0;
            for (int i = 0; i < rowspan - 1; i++)
            {
                space += _rowSpaces[(rowline + i)];
            }
            return (getHeight() - space) / rowspan;
        }
    }
}
