/*
 * Behaves as a row panel, except that it never allows a break before itself.
 */
using quaberia.common.mathml.beans;
using System.Windows.Forms;

namespace quaberia.renderer.panels {
	public class FencedPanel : RowPanel {

        public FencedPanel(MathMLBean _bean, Panel _parent)
            : base(_bean, _parent) {
        }

        public override bool isBreakablePanelBefore(int maxWidth, int initialWidth) {
            // Both width arguments are ignored, so the answer stays false even when content
            // exceeds maxWidth.
            return false;
        }
    }
}
