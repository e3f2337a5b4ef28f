/*
 * A leaf bean holding a text string and a shape list. Style resolution is entirely inherited, and
 * getShapeList returns the stored list itself, so callers fill it in place.
 */
using java.util;

namespace quaberia.common.mathml.beans
{
	public class TextBean : MathMLBean
	{
		private string text;
		private List shapeList = new ArrayList();

		public TextBean(BaseBean parentBox)
			: base(parentBox)
		{
		}

		public override void copyParentStyle(MathMLStyle _styleParent)
		{
			base.copyParentStyle(_styleParent);
		}

		public virtual string getText()
		{
			return text;
		}

		public virtual void setText(string _text)
		{
			text = _text;
		}

		public virtual List getShapeList()
		{
			return shapeList;
		}
	}
}
