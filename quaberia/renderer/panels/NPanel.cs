/*
 * Declares a token panel that adds no behaviour to TokenPanel.
 */
namespace quaberia.renderer.panels
{
	using quaberia.common.mathml.beans;


	using quaberia.renderer;

	
	public class NPanel : TokenPanel {
		public NPanel(MathMLBean _bean, Panel _parent) : base(_bean, _parent) {}
	}
}
