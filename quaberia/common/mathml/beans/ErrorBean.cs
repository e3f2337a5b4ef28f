/*
 * Row bean that adds nothing to RowBean; it only forwards its parent box.
 */
namespace quaberia.common.mathml.beans
{
	public class ErrorBean : RowBean
	{
		public ErrorBean(BaseBean parentBox)
			: base(parentBox)
		{
		}
	}
}
