/*
 * Reuses RowPanel's layout unchanged, passing bean and parent straight through, with no overrides
 * or state.
 */
namespace quaberia.renderer.panels
{
	public class StylePanel:RowPanel
	{
		public StylePanel(quaberia.common.mathml.beans.MathMLBean _bean, Panel _parent):base(_bean, _parent)
		{
		}
	}
}
