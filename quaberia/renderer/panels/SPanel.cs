/*
 * Defines a token panel that overrides only the break-before check, passing both widths unchanged
 * to the shared token-panel rule.
 */
namespace quaberia.renderer.panels
{
	using quaberia.common.mathml.beans;


	using quaberia.renderer;

	
	public class SPanel : TokenPanel {
		public SPanel(MathMLBean _bean, Panel _parent) : base(_bean, _parent) {}

		public override bool isBreakablePanelBefore(int maxWidth, int initialWidth) {
			return isBreakableTokenPanelBefore(maxWidth, initialWidth);
		}
	}
}
