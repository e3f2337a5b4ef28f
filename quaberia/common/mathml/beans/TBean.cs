/*
 * Token bean that adds nothing to TokenBean beyond its constructor.
 */
using quaberia.common.mathml;
using quaberia.common.dict;

namespace quaberia.common.mathml.beans {
    public class TBean : TokenBean {

        public TBean(BaseBean parentBox) : base(parentBox) {
        }
    }
}
