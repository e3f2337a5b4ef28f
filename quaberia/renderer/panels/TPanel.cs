using quaberia.common.mathml.beans;

namespace quaberia.renderer.panels
{
	/// <summary>
	/// <P>A token panel contains mutiple or 1 glyph panel and has 1 parent panel.</P>
	/// </summary>
	public class TPanel : TokenPanel
	{

		public TPanel(MathMLBean _bean, Panel _parent)
			: base(_bean, _parent)
		{
		}

	
		/// <summary>
		/// This method returns true if the TokenPanel is breakable before maxWidth.
		/// </summary>
		/// <param name="maxWidth">the width of content or page the token is broken across</param>
		public override bool isBreakablePanelBefore(int maxWidth,
										   int initialWidth)
		{
			// Uses the token rule, where only a lone child or the first child is checked against
			// the width limit.
			return base.isBreakableTokenPanelBefore(maxWidth, initialWidth);
		}
	}
}
