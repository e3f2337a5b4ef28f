/*
 * Prescript bean with no behavior beyond MathMLBean's constructor.
 */
namespace quaberia.common.mathml.beans
{
    public class PrescriptBean : MathMLBean
    {

        public PrescriptBean(BaseBean parentBox)
            : base(parentBox)
        {
        }
    }
}
