using System.Collections.Generic;
using quaberia.common;
using quaberia.common.dict;
using java.util;

namespace quaberia.common.mathml.beans
{
    public class TrLabelBean : TrBean{
	    // labeled row
	    private TdBean label;

	    public TrLabelBean(BaseBean _parentBox):base(_parentBox) { }
	    
	    /// <summary>
	    /// After the parent style is copied, the first child cell is moved out of the children into
	    /// label. A row with no children leaves label unchanged.
	    /// </summary>
	    public override void copyParentStyle(MathMLStyle _styleParent) {
		    base.copyParentStyle(_styleParent);
		    // the first td element of mtr is the label, remove it from the children
		    List l = getChildren();
		    if (l == null || l.size() <= 0) return;
		    label = (TdBean) l.get(0);
		    l.remove(0);
	    }
		
		
	    /// <returns> the label
	    /// </returns>
	    public virtual TdBean getLabel() { return label;  }

	    /// <param name="_label"> the label to set
	    /// </param>
	    public virtual void setLabel(TdBean _label) { label = _label;  }
    }
}
