using quaberia.common.mathml.beans;

namespace quaberia.renderer.panels {
	/**
	 * The class of panel which corresponding to trlabel tag.
	 */
	public class TrLabelPanel : TrPanel {
		// TrLabelBean of this panel
		private TrLabelBean trLabelBean = null;

		// TdPanel of mtr label
		private TdPanel labelPanel = null;

		public TrLabelPanel (MathMLBean _bean, Panel _parent)
			:base (_bean, _parent) {

			this.trLabelBean = (TrLabelBean) this.getBean ();
		}
	
		// Execute processes after this panel added child panels.
		public override void addChildrenToPanel() {
			base.addChildrenToPanel ();

			// If mtr has label, add label panel
			if (trLabelBean.getLabel () != null) {
				// The label is built with this row as parent but kept outside the cell list. The
				// cast throws if the generated panel is not a TdPanel.
				this.labelPanel = (TdPanel) RendererManager.generatePanelStructure (trLabelBean.getLabel (), this);
			}
		}

		// Calculate dimension
		public override void calculateDimension() {
			base.calculateDimension ();
			if (labelPanel != null) {
				// The label is measured after the row's own cells.
				labelPanel.calculateDimension ();
			}
		}

		/**
		 * Return TdPanel of mtr label
		 * @return TdPanel of mtr label
		 */
		public virtual TdPanel getLabelPanel () {
			// Null when the row has no label.
			return this.labelPanel;
		}
	}
}
