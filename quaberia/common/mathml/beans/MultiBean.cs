/*
 * Splits the children of a multiscript node into a base, the subscript/superscript pairs that
 * follow the base, and the pairs that follow a PrescriptBean. Child 0 is the base, and the rest
 * are read two at a time as subscript then superscript. The base and the four lists are filled
 * only by copyParentStyle, so before it runs the getters return a null base and empty lists.
 * MultiPanel does its own matching split over panels when laying them out.
 */
using System;
using quaberia.common.mathml.beans;
using java.util;


namespace quaberia.common.mathml.beans
{
	public class MultiBean : MathMLBean 
	{
		/// <summary>
		/// Shift and position attributes are kept as raw strings. MultiPanel reads them through the
		/// getters and resolves them with LengthUtil.
		/// </summary>
		private String supscriptshift;
    	private String subscriptshift;
    	private String subscriptPostion;
    	private String supscriptPostion;
    
    	/// <summary>
    	/// Each list is created once per bean and never cleared here, so it holds exactly what
    	/// copyParentStyle appended.
    	/// </summary>
    	private List preExp  = new ArrayList();
    	private List preSub = new ArrayList();
    	private BaseBean _base = null;
    	private List postExp = new ArrayList();
    	private List postSub = new ArrayList();
    	

	    public MultiBean(BaseBean parentBox) : base(parentBox) 
	    {
	    }

	    public override void copyParentStyle(MathMLStyle _styleParent) 
	    {
	        // A null or empty child list returns before any field changes, which leaves _base null
	        // and the lists empty.
	        List list = getChildren();
	        if (list == null || list.size() == 0) 
	        {
	            return;
	        }
	
	        _base = (MathMLBean)list.get(0);
	
	        bool pre = false;
	
	        // Pairs after the PrescriptBean go to the pre lists and pairs before it go to the post
	        // lists. The lists are only appended to here.
	        for (int i = 1; i < list.size(); i++) 
	        {
	            MathMLBean child = (MathMLBean)list.get(i);
	            if (child is PrescriptBean) 
	            {
	                pre = true;
	            } 
	            else 
	            {
	                // This i++ consumes the subscript, and the next line reads the superscript at
	                // the new index; the loop's own i++ then moves past the pair. Example:
	                // children [base, a, b, Prescript, c, d] give postSub [a], postExp [b], preSub
	                // [c], preExp [d].
	                MathMLBean sub = (MathMLBean)list.get(i++);
	                MathMLBean exp = (MathMLBean)list.get(i);
	
	                if (!pre) 
	                {
	                    postSub.add(sub); 
	                    postExp.add(exp);
	                } 
	                else 
	                {
	                    preSub.add(sub);
	                    preExp.add(exp);
	                }
	            }
	        }
	        
	        // Every child after the base gets modifyScriptlevel(1) and modifyDisplay(false),
	        // including the PrescriptBean itself. This happens before the base style copy runs.
	        for (int i = 1; i < list.size(); i++) 
	        {
	            MathMLBean child = (MathMLBean)list.get(i);
	            child.modifyScriptlevel(1);
	            child.modifyDisplay(false);
	        }
	
	        base.copyParentStyle(_styleParent);
	    }
		    
		
		public virtual List getPreExp() 
		{
	        return preExp;
	    }
    
	    public virtual List getPreSub() 
	    {
	        return preSub;
	    }
    
	    public virtual BaseBean getBase() 
	    {
	        return _base;
	    }
    
	    public virtual List getPostExp() 
	    {
	        return postExp;
	    }
    
	    public virtual List getPostSub() 
	    {
	        return postSub;
	    }
    
	    public virtual String getSubscriptshift()
	    {
	        return subscriptshift;
	    }
	    
	    public virtual String getSupscriptshift()
	    {
	        return supscriptshift;
	    }
	    
	    public virtual void setSupscriptshift(String _supscriptshift)
	    {
	        supscriptshift = _supscriptshift;
	    }

	    public virtual void setSubscriptshift(String _subscriptshift)
	    {
	        subscriptshift = _subscriptshift;
	    }
	    
	    public virtual String getSubscriptPostion()
	    {
	        return subscriptPostion;
	    }
	    
	    public virtual void setSubscriptPostion(String _subscriptPostion)
	    {
	        subscriptPostion = _subscriptPostion;
	    }
	    
	    public virtual String getSupscriptPostion()
	    {
	        return supscriptPostion;
	    }
	    
	    public virtual void setSupscriptPostion(String _supscriptPostion)
	    {
	        supscriptPostion = _supscriptPostion;
	    }
	}
}
