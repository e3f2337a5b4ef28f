/*
 * Represents a stack group with align and stackalign strings. It also keeps a helper text bean
 * holding the default style's zero character, which is created and styled whenever the parent
 * style is copied.
 */
using System;

namespace quaberia.common.mathml.beans
{

	/// <summary>
	/// Represents an 'mstack', which is a new bean.
	/// </summary>
	public class StackBean : SGroupBean
	{
		private System.String align;
		private System.String stackalign;
		private TextBean zeroBean = null;

		public StackBean(BaseBean parentBox) : base(parentBox)
		{
		}

		/// <summary>
		/// The zero bean is built before this bean is styled and is styled from this bean's
		/// resulting style afterwards. Because of this order, getZeroBean returns null until
		/// copyParentStyle has run.
		/// </summary>
		public override void  copyParentStyle(MathMLStyle _styleParent)
		{
			zeroBean = new TextBean(this);
			zeroBean.setCurrentDefStyle(getCurrentDefStyle());
			zeroBean.setText(getCurrentDefStyle().getZeroChar());
			base.copyParentStyle(_styleParent);
			zeroBean.copyParentStyle(getStyle());
		}

		public virtual System.String getAlign()
		{
			return align;
		}

		public virtual void  setAlign(System.String _align)
		{
			this.align = _align;
		}

		public virtual System.String getStackalign()
		{
			return stackalign;
		}

		public virtual void  setStackalign(System.String _stackalign)
		{
			this.stackalign = _stackalign;
		}

		public virtual TextBean getZeroBean()
		{
			return zeroBean;
		}
	}
}
