/*
 * Represents one line inside a RowBean. It drops a line-break space that would start an empty
 * line, and passes accent and movable-limit questions through to a sole child. The indent
 * attributes are stored as raw strings for other code to read.
 */
using System;
using quaberia.common.mathml.beans;
using quaberia.common.dict;
using quaberia.common;
using java.util;


namespace quaberia.common.mathml.beans
{
	public class RowLineBean:MathMLBean
	{
		private RowBean rowBean;
		private String indentalign;
	    private String indentshift = null;
	    private String indenttarget = null;
	    
		/// <summary>
		/// The parent is cast to RowBean, so passing any other BaseBean throws
		/// InvalidCastException. getRowBean returns this same reference.
		/// </summary>
		public RowLineBean(BaseBean parentBox):base(parentBox)
		{
			rowBean = (RowBean)parentBox;
		}
		
	
	    
	    public override void copyParentStyle(MathMLStyle _styleParent) 
	    {
	        base.copyParentStyle(_styleParent);
	    }
		
		// [SpaceBean] 이및 하위인자인 linebreak 속성을 갖는 SpaceBean는 무시
	    public override void addChild(BaseBean newBox) 
	    {
	        // A SpaceBean carrying a linebreak attribute is dropped only while this line has no
	        // children (null or empty list). Once the line has content, such a space is added like
	        // any other child.
	        if (newBox is SpaceBean) 
	        {
	            if (newBox.getAttribute("linebreak") != null) 
	            {
	                List list = this.getChildren();
	                if (list == null || list.size() == 0)
	                    return;
	            }
	        }
	    
	        base.addChild(newBox);
	    }
	
	    /// <summary>
	    /// With exactly one child, the answer comes from that child. With zero or several children,
	    /// the result is false.
	    /// </summary>
	    public override Boolean isAccent() 
	    {
	        List list = getChildren();
	        if (list != null && list.size() == 1) 
	        {
	            MathMLBean child = (MathMLBean)list.get(0);
	            return child.isAccent();
	        }
	
	        return false;
	    }
	    
	    /// <summary>
	    /// Follows the same rule as isAccent: it delegates only when there is exactly one child and
	    /// returns false otherwise.
	    /// </summary>
	    public override Boolean getMovablelimits() 
	    {
	        List list = getChildren();
	        if (list != null && list.size() == 1) 
	        {
	            MathMLBean child = (MathMLBean)list.get(0);
	            return child.getMovablelimits();
	        }
	        
	        return false;
	    }
	    
	    public virtual RowBean getRowBean() 
	    {
	        return rowBean;
	    }
		
	    public virtual String getIndentalign() 
	    { 
	        return indentalign; 
	    }
	    
	    public virtual void setIndentalign(String _indentalign) 
	    { 
	        indentalign = _indentalign; 
	    }
	    
	    public virtual String getIndentshift() 
	    { 
	        return indentshift; 
	    }
	    
	    public virtual void setIndentshift(String _indentshift) 
	    { 
	        indentshift = _indentshift; 
	    }
	    
	    public virtual String getIndenttarget() 
	    { 
	        return indenttarget; 
	    }
	    
	    public virtual void setIndenttarget(String _indenttarget) 
	    { 
	        indenttarget = _indenttarget; 
	    }
	}

}
