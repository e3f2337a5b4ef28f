/*
 * Holds the numerator and denominator of a fraction node, along with its fraction attributes
 * stored as raw strings and a bevelled flag. The two parts are read from the child list only when
 * the parent style is copied. Until copyParentStyle has run, getNum and getDenum return null.
 */
using System;
using quaberia.common.mathml.beans;
using quaberia.common.dict;


namespace quaberia.common.mathml.beans
{
	public class FracBean : MathMLBean
	{
	    /// <summary>
	    /// Set from child 0 in copyParentStyle, and denum from child 1. Both stay null before that
	    /// call.
	    /// </summary>
	    private BaseBean num;
	    private BaseBean denum;
	    private String numalign;
	    private String denomalign;
	    private String linethickness;
	    /// <summary>
	    /// Defaults to false. The string attributes beside it stay null until their setters are
	    /// called.
	    /// </summary>
	    private bool bevelled = false;
	    private String lineCapMargin;
	    private String space;
	
	    public FracBean(BaseBean parentBox): base(parentBox)
	    {
	    }

	    /// <summary>
	    /// The parts are captured before anything else, so they are known even if the base call
	    /// reads them. The script level change is set on this node first: 0 in display style, 1
	    /// otherwise. The base style copy runs last, after that change is in place.
	    /// </summary>
	    public override void copyParentStyle(MathMLStyle _styleParent) 
	    {
	        this.num = (BaseBean)getChildren().get(0);
	        this.denum = (BaseBean)getChildren().get(1);
	        if (getStyle().isDisplaystyle()) {
	            modifyScriptlevel(0);
	        } else {
	            modifyScriptlevel(1);
	        }
	
	        base.copyParentStyle(_styleParent);
	    }
	    
	    
	    public virtual BaseBean getNum() 
	    {
	        return num;
	    }
	
	    public virtual BaseBean getDenum() 
	    {
	        return denum;
	    }
	
	    public virtual String getNumalign() 
	    { 
	        return numalign; 
	    }
	    
	    public virtual void setNumalign(String _numalign) 
	    { 
	        numalign = _numalign; 
	    }
	    
	    public virtual String getDenomalign() 
	    {
	        return denomalign; 
	    }
	    
	    public virtual void setDenomalign(String _denomalign) 
	    {
	        denomalign = _denomalign; 
	    }
	    
	    public virtual String getLinethickness() 
	    {
	        return linethickness; 
	    }
	    
	    public virtual void setLinethickness(String _linethickness) 
	    {
	        linethickness = _linethickness; 
	    }
		
	    public virtual String getLineCapMargin() 
	    {
	        return lineCapMargin; 
	    }
		
		
	    public virtual void setLineCapMargin(String _lineCapMargin) 
	    {
	        lineCapMargin = _lineCapMargin; 
	    }
	    
	    public virtual Boolean isBevelled() 
	    { 
	        return bevelled; 
	    }
	    
	    public virtual void setBevelled(Boolean _bevelled) 
	    { 
	        bevelled = _bevelled; 
	    }
	    
	    public virtual String getSpace() 
	    {
	        return space; 
	    }
	    
	    public virtual void setSpace(String _space) 
	    {
	        space = _space; 
	    }
	}
}
