/*
 * Models an identifier token that turns italic by default. When no mathvariant attribute is set
 * and its only child is a one-character text bean, it sets the style to italic and records the
 * resulting mathvariant before applying the parent style.
 */
namespace quaberia.common.mathml.beans
{
	/// <summary>
	/// Represents a 'i' bean.
	/// </summary>
	public class IBean:TokenBean
	{
		public IBean(BaseBean parentBox):base(parentBox)
		{
		}

		public override void copyParentStyle(MathMLStyle _styleParent)
		{
			if (getAttribute("mathvariant") == null && hasOneCharText())
			{
				getStyle().setItalic(true);
				setAttribute("mathvariant", getStyle().getMathvariant());
			}
			base.copyParentStyle(_styleParent);
		}

		public virtual bool hasOneCharText()
		{
			java.util.List children = getChildren();
			if (children != null && children.size() == 1)
			{
				MathMLBean childBean = (MathMLBean) children.@get(0);
				if (childBean is TextBean)
				{
					TextBean ctBean = (TextBean) childBean;
					if (ctBean.getText().Length == 1)
						return true;
				}
			}
			return false;
		}
	}
}
