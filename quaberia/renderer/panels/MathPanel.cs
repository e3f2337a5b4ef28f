using System;
using quaberia.common.mathml.beans;
using quaberia.common.dict;
using quaberia.renderer.actions;

namespace quaberia.renderer.panels {
	/**
	 * The class of panel which corresponding to math tag.
	 */
	public class MathPanel : RowPanel {
		// The variable showing scale of MathBean.
		private double scale = 1.0;

		// Flag indicating whether Line events happened or not
		private bool breaking = false;

		// Constractor
		public MathPanel (MathMLBean _bean, Panel _parent):base (_bean, _parent) {
		}
		
		// Execute processes after this panel added child panels.
		public override void addChildrenToPanel() {
			// Operator forms are resolved only after all children exist.
			base.addChildrenToPanel ();

			/**** Process of   form attribute of mo tag ****/
			OperatorFormAction.processForm (this);
			/*******************************/
		}

		// Execute LineBreak events
		public override void maxWidthLineBreaking () {
			// With no maxwidth, overflow is ignored and nothing changes.
			MathBean bean = (MathBean) this.getBean ();
			String maxwidth = bean.getMaxwidth ();
			String overflow = bean.getOverflow ();

			if (maxwidth != null) {
				int mathMaxWidth = (int) LengthUtil.getLength (maxwidth, bean.getStyle ().getMathsize ());
				if ("truncate".Equals (overflow)) {
					// Truncate only limits the content width. No scale or breaking is applied.
					this.getContenu ().setContenuWidth (mathMaxWidth);
				} else if ("scale".Equals (overflow)) {
					// Process of scale event
					if (this.getWidth () > mathMaxWidth) {
						// Left and right widths are reserved before scaling. Example: max 100,
						// left+right 10, width 180 gives 0.5. Applies only when width exceeds the
						// limit.
						double scale = (mathMaxWidth*1.0 - this.getWidthLeft()-this.getWidthRight ()) / this.getWidth ();
						this.setScale (scale);
					} 
				} else {
					// Process of linebreak event
					if (!breaking) {
						this.shrinkPanelBefore (mathMaxWidth, mathMaxWidth);
						breaking = true;
					} 
				}
			}
		}

		// Execute processes at the end of CalculateDimension
		public override void endCalculateDimension () {
			base.endCalculateDimension ();

			// set ShapeList to contenu
			this.cleanupStretchy ();

			// presentation action
			DrawBackgroundAction.processPanels (this);
		}

		// Return scale value
		public virtual double getScale () {
			return this.scale;
		}

		// Override scale value
		public virtual void setScale (double _scale) {
			this.scale = _scale;
		}
    }
}
