/*
 * RowBean subtype that adds no members and only forwards its parent.
 */
namespace quaberia.common.mathml.beans{
	public class PhantomBean : RowBean{
		
		public PhantomBean(BaseBean parentBox):base(parentBox) {}
		
	}
}
