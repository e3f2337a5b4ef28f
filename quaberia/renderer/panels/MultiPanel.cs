/*
 * Lays out a multiscript panel. Child 0 is the base, and the remaining panels are read as
 * subscript/superscript pairs, split at a PrescriptPanel into scripts placed before and after the
 * base. positionChildren places the pre pairs, the base and the post pairs from left to right. It
 * then sets each script's vertical position from the base's superscript line or baseline, adjusted
 * by the bean's shift and position attributes. The baseline, axis, superscript-line and stretchy
 * answers all take their values from child 0, the base panel.
 */
using System;
using quaberia.common.dict;
using quaberia.common.mathml.beans;
using quaberia.renderer.panels;
using java.util;
using MultiBean = quaberia.common.mathml.beans.MultiBean;

namespace quaberia.renderer.panels
{
	public class MultiPanel : Panel
	{
		/// <summary>
		/// Both fields are cached once at construction. The cast means the bean passed in must be a
		/// MultiBean.
		/// </summary>
		private MultiBean multiBean = null;
		private Contenu contenu = null;
	    
	    public MultiPanel(MathMLBean _bean, Panel _parent) : base(_bean, _parent) 
	    {
	    	this.multiBean = (MultiBean)getBean();
	    	this.contenu = getContenu();
	    }

	    public override void positionChildren() 
	    {
	    	List preExp = new ArrayList();
	        List preSub = new ArrayList();
	        Panel basePanel = null;
	        List postExp = new ArrayList();
	        List postSub = new ArrayList();

	        String supShift = multiBean.getSupscriptshift();
	        String subShift = multiBean.getSubscriptshift();
	        
	        String supPos = multiBean.getSupscriptPostion();
	        String subPos = multiBean.getSubscriptPostion();
	        
	        // With no children there is nothing to place, so the method returns before
	        // returnYToZero is reached.
	        List children = contenu.getPanelChildren();
	        if (children == null || children.size() == 0) 
	        {
	            return;
	        }
	
	        basePanel = (Panel)children.get(0);
	        
	        Boolean pre = false;
	        for (int i = 1; i < children.size(); i++) 
	        {
	            Panel child = (Panel)children.get(i);
	            if (child is PrescriptPanel) 
	            {
	                pre = true;
	            } 
	            else 
	            {
	                // As in MultiBean, the subscript is read first and the superscript at the next
	                // index, consuming the whole pair in one pass.
	                Panel sub = (Panel)children.get(i++);
	                Panel exp = (Panel)children.get(i);
	                if (!pre) 
	                {
	                    // In rtl the roles swap. Pairs before the PrescriptPanel go to the pre
	                    // lists, pairs after it go to the post lists, and each is inserted at the
	                    // front, which reverses their order.
	                    if ("rtl".Equals(getDir()))
	                    {
	                    	preSub.add(0, sub);
	                        preExp.add(0, exp);
	                    }
	                    else
	                    {
	                    	postSub.add(sub);
	                        postExp.add(exp);
	                    }
	                } 
	                else 
	                {
	                    if ("rtl".Equals(getDir())) 
	                    {
	                        postSub.add(0, sub);
	                        postExp.add(0, exp);
	                    } 	
	                    else 
	                    {
	                        preSub.add(sub);
	                        preExp.add(exp);
	                    }
	                }
	            }
	        }
	
	        // Precompute the total widths of each of the pre/post
	        // component stacks, and store in the component's box.
	
	        int xPosBox = 0;
	        
	        // Each pair shares one column at the current x, and the column is as wide as the wider
	        // of its two panels. Example: a pre pair with widths 5 and 8 sits at x 0 and advances
	        // x to 8. A base 10 wide then goes at 8, and the first post pair starts at 18.
	        for (int i = 0; i < preExp.size(); i++) 
	        {
	            Panel sub = (Panel)preSub.get(i);
	            Panel exp = (Panel)preExp.get(i);
	            sub.setX(xPosBox);
	            exp.setX(xPosBox);
	            if (sub.getWidth() < exp.getWidth()) 
	            {
	                xPosBox += exp.getWidth();
	            } 
	            else 
	            {
	                xPosBox += sub.getWidth();
	            }
	        }
	
	        basePanel.setX(xPosBox);
	        xPosBox += basePanel.getWidth();
	
	        for (int i = 0; i < postExp.size(); i++) 
	        {
	            Panel sub = (Panel)postSub.get(i);
	            Panel exp = (Panel)postExp.get(i);
	            sub.setX(xPosBox);
	            exp.setX(xPosBox);
	            if (sub.getWidth() < exp.getWidth()) 
	            {
	                xPosBox += exp.getWidth();
	            } 
	            else 
	            {
	                xPosBox += sub.getWidth();
	            }
	        }
	        
	        for (int i = 0; i < preExp.size(); i++) 
	        {
	            Panel exp = (Panel)preExp.get(i);
	            
	            // The position length is resolved against the superscript's own height and scaled
	            // by a quarter, which lowers the script. The shift length is resolved against the
	            // math size and raises it. Subtracting the script's axis aligns that axis with the
	            // base's superscript line. Post superscripts below use the same formula.
	            int deltaY1 = (int)(LengthUtil.getLength(supPos, exp.getHeight()) * 0.25);
	            int deltaY2 = (int)(LengthUtil.getLength(supShift, exp.getBean().getStyle().getMathsize()));
	            exp.setY(basePanel.getSuperscriptline() - exp.getAxis() - deltaY2 + deltaY1);
	        }
	        for (int i = 0; i < preSub.size(); i++) 
	        {
	            Panel sub = (Panel)preSub.get(i);
	            int deltaY = (int)(LengthUtil.getLength(subShift, sub.getBean().getStyle().getMathsize()));
	            
	            // A subscript hangs from the base baseline plus the subscriptshift length. If the
	            // base has no baseline, its bottom edge (y plus height) is used instead. Post
	            // subscripts below use the same rule.
	            if (basePanel.getBaseline() != RendererManager.NOT_SET_VALUE) 
	            {
	                sub.setY(basePanel.getY() + basePanel.getBaseline() - sub.getAxis() + deltaY);
	            } 
	            else 
	            {
	                sub.setY(basePanel.getY() + basePanel.getHeight() - sub.getAxis() + deltaY);
	            }
	        }
	
	        for (int i = 0; i < postExp.size(); i++) 
	        {
	            Panel exp = (Panel)postExp.get(i);
	            int deltaY1 = (int)(LengthUtil.getLength(supPos, exp.getHeight()) * 0.25);
	            int deltaY2 = (int)(LengthUtil.getLength(supShift, exp.getBean().getStyle().getMathsize()));
	            exp.setY(basePanel.getSuperscriptline() - exp.getAxis() - deltaY2 + deltaY1);
	        }
	
	        for (int i = 0; i < postSub.size(); i++) 
	        {
	            Panel sub = (Panel)postSub.get(i);
	            int deltaY = (int)(LengthUtil.getLength(subShift, sub.getBean().getStyle().getMathsize()));
	            if (basePanel.getBaseline() != RendererManager.NOT_SET_VALUE) 
	            {
	                sub.setY(basePanel.getY() + basePanel.getBaseline() - sub.getAxis() + deltaY);
	            } 
	            else 
	            {
	                sub.setY(basePanel.getY() + basePanel.getHeight() - sub.getAxis() + deltaY);
	            }
	        }
	        // This is called only after every x and y is set, so it works on the final positions.
	        // Some of those can be negative for scripts raised above the base.
	        contenu.returnYToZero();
	    }

	    // 우선 base의 baseline으로 잡고 본다...
	    public override void calculateBaseline() 
	    {
	        // The base panel's baseline, offset by its y, becomes this panel's baseline, and the
	        // superscript line is set to the same value. If the base has no baseline, only the
	        // superscript line is set, to the content height.
	        Panel child = (Panel)contenu.getPanelChildren().get(0);// baseBox : pre-child
	        if (child.getBaseline() != RendererManager.NOT_SET_VALUE) 
	        {
	            contenu.setBaseline(child.getY() + child.getBaseline());
	            contenu.setSuperscriptline(contenu.getBaseline());
	        } 
	        else 
	        {
	            contenu.setSuperscriptline(contenu.getContenuHeight());
	        }
	    }
	    
	    public override void calculateAxisLine() 
	    {
	        // The base class value is computed first and replaced only when the base panel has an
	        // axis set, offset by the base's y.
	        base.calculateAxisLine();
	        Panel child = (Panel)contenu.getPanelChildren().get(0);// baseBox : child
	
	        if (child.getAxis() != RendererManager.NOT_SET_VALUE) 
	        {
	            contenu.setAxis(child.getY() + child.getAxis());
	        }
	    }
	    public override void calculateSuperscriptLine() 
	    {
	        // Uses this panel's baseline when it is set, otherwise the content height. This
	        // matches the fallback in calculateBaseline.
	        if (contenu.getBaseline() != RendererManager.NOT_SET_VALUE) 
	        {
	            contenu.setSuperscriptline(contenu.getBaseline());
	        } 
	        else 
	        {
	            contenu.setSuperscriptline(contenu.getContenuHeight());
	        }
	    }
	    public override Boolean isVerticalStretchy() 
	    {
	        // Stretchiness is whatever the base panel reports; the script panels are not
	        // consulted.
	        Panel child = (Panel)contenu.getPanelChildren().get(0); // base(index 0)
	        return child.isVerticalStretchy();
	    }
	}
}
