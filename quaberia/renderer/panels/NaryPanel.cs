/*
 * A plain panel type that adds no behaviour beyond its base Panel.
 */
using quaberia.common.mathml.beans;

namespace quaberia.renderer.panels {
	public class NaryPanel : Panel {

        public NaryPanel(MathMLBean _bean, Panel _parent)
            : base(_bean, _parent) {
        }
    }
}
