/*
 * Holds an edge value as a plain string, on top of what it inherits from MathMLBean; its
 * copyParentStyle adds nothing and only forwards to the base.
 */
using System;
using quaberia.common;
using quaberia.common.mathml.beans;

namespace quaberia.common.mathml.beans
{
    public class AlignmarkBean : MathMLBean
    {
        String edge = null;

        public AlignmarkBean(BaseBean _parentBox)
            : base(_parentBox)
        {
        }

        public override void copyParentStyle(MathMLStyle _styleParent)
        {
            base.copyParentStyle(_styleParent);
        }

        public virtual String getEdge()
        {
            return this.edge;
        }

        public virtual void setEdge(String _edge)
        {
            this.edge = _edge;
        }
    }
}
