/*
 * Two bean types for the MathML tree. NBean only passes its parent to TokenBean, and ActionBean
 * stores the actiontype and selection strings through virtual accessors.
 */
using System;
using quaberia.common;
using quaberia.common.dict;
using java.util;
using quaberia.implspec;

namespace quaberia.common.mathml.beans {
public class NBean: TokenBean
{
	public NBean(BaseBean parentBox):base(parentBox) { }	
}

	public class ActionBean : MathMLBean
	{
	   private String actiontype;
	   private String selection;

	   public ActionBean(BaseBean _parentBox):base(_parentBox){ }

	   /// <summary>
	   /// Only delegates to the base; actiontype and selection are not touched when styles are
	   /// copied.
	   /// </summary>
	   public override void copyParentStyle(MathMLStyle _styleParent)
	   {
		   base.copyParentStyle(_styleParent);          
	   }
      
    public virtual String getActiontype() { return actiontype;  }
      
    public virtual void setActiontype(String _actiontype) { actiontype = _actiontype; }
      
    public virtual String getSelection() { return selection;  }

    public virtual void setSelection(String _selection) { selection = _selection;  }
	}
}
