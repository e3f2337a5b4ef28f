using quaberia.common.mathml.beans;


namespace quaberia.renderer.panels
{
	/// <summary> PhantomPanel is a panel that will render the children in a phantomized
	/// state.
	/// 
	/// </summary>
	public class PhantomPanel:RowPanel
	{

		/// <summary> Constructor</summary>
        public PhantomPanel(MathMLBean _bean, Panel _parent)
            : base(_bean, _parent)
		{
		}
	}
}
