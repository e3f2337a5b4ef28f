using quaberia.common.mathml.beans;

namespace quaberia.renderer.panels
{
    /// <summary>
    /// prescript panel class
    /// </summary>
    public class PrescriptPanel : Panel
    {
        #region constructor
        #region PrescriptPanel(bean, parent)
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="_bean"></param>
        /// <param name="_parent"></param>
        public PrescriptPanel(MathMLBean _bean, Panel _parent) : base(_bean, _parent) { }
        #endregion PrescriptPanel(bean, parent)
        #endregion constructor
    } // end - class
} // end - namespace
