/*
 * MathMLBean subtype that adds no members and only forwards its parent.
 */
namespace quaberia.common.mathml.beans{
	public class NoneBean : MathMLBean{
		
		public NoneBean(BaseBean parentBox):base(parentBox) {}
		
	}
}
