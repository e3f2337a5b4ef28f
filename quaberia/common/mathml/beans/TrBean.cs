/*
 * Models a MathML table row and its cells. Before a row inherits style, any child that is not a
 * cell is wrapped in a new TdBean at the same index, so the row's child list holds only cells when
 * base styling runs. Row and cell alignment, spacing and span attributes are kept as raw strings
 * with plain getters and setters. AligngroupBean carries one groupalign string and otherwise
 * defers all styling to its base class.
 */
using System;
using System.Collections.Generic;
using quaberia.common.mathml.settings;

namespace quaberia.common.mathml.beans
{
    public class TrBean:MathMLBean
    {
        private String rowalign;
        private String columnalign;
        private String columnspacing;
        public TrBean(BaseBean parentBox)
            : base(parentBox) { }

        /// <summary>
        /// The wrapping pass runs first, so base.copyParentStyle only ever sees TdBean children.
        /// </summary>
        public override void copyParentStyle(MathMLStyle _styleParent)
        {
            verifyTdChildren();
            base.copyParentStyle(_styleParent);
        }
        /// <summary>
        /// Walks the child list in place. Each non-cell child gets a new TdBean whose parent is
        /// this row, and copyAttributes is called on the child with that cell. The child is then
        /// moved under the cell. The old entry is removed and the cell is inserted at the same
        /// index, so the list size never changes and the loop index stays valid. For example, [mi,
        /// TdBean] becomes [TdBean(mi), TdBean]. A null child list is skipped.
        /// </summary>
        private void verifyTdChildren() { 
            java.util.List children = getChildren();
            if (children != null)
            {
                for (int i = 0; i < children.size(); i++){
                    MathMLBean child = (MathMLBean)children.get(i);
                    // Existing cells are left untouched, so running the pass again changes
                    // nothing.
                    if (child is TdBean) continue;
                    TdBean newTdBean = new TdBean(this);
                    child.copyAttributes(newTdBean);
                    newTdBean.addChild(child);
                    children.remove(i);
                    children.add(i, newTdBean);}
            }
        }


        public virtual String getRowalign()
        {
            return rowalign;
        }

        public virtual void setRowalign(String _rowalign)
        {
            rowalign = _rowalign;
        }

        public virtual String getColumnalign()
        {
            return columnalign;
        }

        public virtual void setColumnalign(String _columnalign)
        {
            columnalign = _columnalign;
        }

        public virtual String getColumnspacing()
        {
            return columnspacing;
        }

        public virtual void setColumnspacing(String _columnspacing)
        {
            columnspacing = _columnspacing;
        }
    }

    /// <summary>
    /// Holds the cell attributes as unparsed strings, and inherits its row-like child handling from
    /// RowBean.
    /// </summary>
    public class TdBean : RowBean
    {
        private String columnalign;

        private String rowspan;

        private String columnspan;

        private String groupalign;

        public TdBean(BaseBean parentBox) : base(parentBox) {  }

        public virtual String getColumnalign()
        {
            return columnalign;
        }

        public virtual void setColumnalign(String _columnalign)
        {
            columnalign = _columnalign;
        }

        public virtual String getRowspan()
        {
            return rowspan;
        }

        public virtual void setRowspan(String _rowspan)
        {
            rowspan = _rowspan;
        }

        public virtual String getColumnspan()
        {
            return columnspan;
        }

        public virtual void setColumnspan(String _columnspan)
        {
            columnspan = _columnspan;
        }

        public virtual String getGroupalign()
        {
            return groupalign;
        }

        public virtual void setGroupalign(String _groupalign)
        {
            groupalign = _groupalign;
        }

    }

    public class AligngroupBean:MathMLBean
    {
        private String groupalign;

        public AligngroupBean(BaseBean _parentBox):base(_parentBox) { }
  

        /// <summary>
        /// Adds nothing to the base behaviour and simply delegates.
        /// </summary>
        public override void copyParentStyle(MathMLStyle _styleParent)
        {
            base.copyParentStyle(_styleParent);
        }

        public virtual String getGroupalign()
        {
            return groupalign;
        }

        public virtual void setGroupalign(String _groupalign)
        {
            groupalign = _groupalign;
        }
    }
}
