using quaberia.common.mathml.beans;

namespace quaberia.renderer.panels
{
    /// <summary>
    /// Adds nothing to TokenPanel; its constructor passes bean and parent straight through.
    /// </summary>
    public class IPanel : TokenPanel
    {
        /// <summary>
        /// Overloaded constructor for IPanel.cs.
        /// </summary>
        public IPanel(MathMLBean _bean, Panel _parent)
            : base(_bean, _parent)
        {
        }
    }
}
