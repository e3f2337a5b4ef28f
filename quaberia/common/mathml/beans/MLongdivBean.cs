/*
 * Holds a long-division layout as a bean tree and sorts incoming children by their arrival order.
 * The constructor adds a StackBean as the first base child. addChild then treats the first
 * incoming child as the divisor, the second as the result, and sends every later one into the
 * stack. The alignment and spacing properties are stored on that stack rather than on this bean.
 * copyParentStyle adds the separator text that three styles need before running the base style
 * copy.
 */
using System;
namespace quaberia.common.mathml.beans
{
	using MathMLStyle = quaberia.common.MathMLStyle;
	
	public class MLongdivBean:MathMLBean
	{
		public virtual System.String getLongdivstyle()
		{
			return longdivstyle;
		}
		public virtual void setLongdivstyle(System.String _longdivstyle)
		{
			longdivstyle = _longdivstyle;
		}
		public virtual BaseBean getDivisor()
		{
			return divisor;
		}
		public virtual BaseBean getResult()
		{
			return result;
		}
		public virtual StackBean getmStack()
		{
			return mStack;
		}
		public virtual System.String getAlign()
		{
			return mStack.getAlign();
		}
		public virtual void setAlign(System.String _align)
		{
			mStack.setAlign(_align);
		}
		public virtual System.String getStackalign()
		{
			return mStack.getStackalign();
		}
		public virtual void setStackalign(System.String _stackalign)
		{
			mStack.setStackalign(_stackalign);
		}
		public virtual System.String getCharalign()
		{
			return mStack.getCharalign();
		}
		public virtual void setCharalign(System.String _charalign)
		{
			mStack.setCharalign(_charalign);
		}
		public virtual System.String getCharspacing()
		{
			return mStack.getCharspacing();
		}
		public virtual void setCharspacing(System.String _charspacing)
		{
			mStack.setCharspacing(_charspacing);
		}
		public virtual System.String getRowspacing()
		{
			return mStack.getRowspacing();
		}
		public virtual void setRowspacing(System.String _rowspacing)
		{
			mStack.setRowspacing(_rowspacing);
		}
		private System.String longdivstyle;
		private MathMLBean divisor;
		private MathMLBean result;
		private StackBean mStack;
		public MLongdivBean(BaseBean parentBox):base(parentBox)
		{
			mStack = new StackBean(this);
			base.addChild(mStack);
		}
		public override void  addChild(BaseBean newBox)
		{
			if (divisor == null)
			{
				// Each child is cast to MathMLBean, so any other bean type throws here.
				divisor = (MathMLBean) newBox;
				base.addChild(divisor);
			}
			else if (result == null)
			{
				result = (MathMLBean) newBox;
				
				// The result goes into the stack, flagged as its first line, when longdivstyle is
				// unset, 'lefttop' or 'righttop'; otherwise it sits beside the stack. This means
				// setLongdivstyle must be called before the second child arrives.
				if (longdivstyle == null || "lefttop".Equals(longdivstyle) || "righttop".Equals(longdivstyle))
				{
					mStack.addChild(newBox);
					mStack.setFirstLineLongDiv(true);
				}
				else
				{
					base.addChild(result);
				}
			}
			else
			{
				mStack.addChild(newBox);
			}
		}
		public override void setCurrentDefStyle(StyleBeanAttributes currentDefStyle)
		{
			base.setCurrentDefStyle(currentDefStyle);
			mStack.setCurrentDefStyle(currentDefStyle);
		}

		public override void copyParentStyle(MathMLStyle _styleParent)
		{
			// Only these three styles add a pair of text children; any other style, or null, adds
			// none.
			if ("left/\\right".Equals(longdivstyle))
			{
				addTextChild("/");
				addTextChild("\\");
			}
			else if ("left)(right".Equals(longdivstyle))
			{
				addTextChild(")");
				addTextChild("(");
			}
			else if (":right=right".Equals(longdivstyle))
			{
				addTextChild(":");
				addTextChild("=");
			}
			
			base.copyParentStyle(_styleParent);
		}
		
		private void  addTextChild(System.String text)
		{
			base.addChild(CreateBeansFromMathML.getTextBean(this, text));
		}
	}
}
