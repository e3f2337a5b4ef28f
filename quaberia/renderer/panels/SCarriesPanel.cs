/*
 * Draws crossout strokes for a row of carries onto the cells of the row they sit over. The
 * constructor caches the bean's location, crossout and carrythickness as defaults. processCarries
 * walks each child, lets an SCarryPanel child replace any default it sets to non-null, and finds
 * the target cell at this panel's position plus the child index. drawLine then adds one LineShape
 * per stroke keyword found in the crossout value to that cell's shape list.
 */
using System;
using quaberia.common.mathml.beans;
using quaberia.common.util;
using quaberia.common.dict;
using quaberia.renderer.shapes;

namespace quaberia.renderer.panels {
	public class SCarriesPanel : SRowPanel {
		// Common data
		private SCarriesBean     sCarriesBean     = null;
		private Contenu   contenu          = null;

		// Common properites
		private String location     = null;
		private String crossout     = null;
		private String carrythickness     = null;

		public SCarriesPanel (MathMLBean _bean, Panel _parent)
			: base (_bean, _parent) {

			this.sCarriesBean = (SCarriesBean) this.getBean ();
			this.contenu = getContenu ();

			this.location = sCarriesBean.getLocation ();
			this.crossout = sCarriesBean.getCrossout ();
			this.carrythickness = sCarriesBean.getCarrythickness ();
		}

		// Position on X
		public override int positionOnX (int parentY, int actualWidth, int colSpaces, int rowSpaces, String align) {
			int startY = base.positionOnX (parentY, actualWidth, colSpaces, rowSpaces, align);
			// Pulls the returned y back by half the row spacing, e.g. rowSpaces 10 moves it up 5.
			startY -= rowSpaces / 2;
			return startY;
		}	

		// Process carries
		public virtual void processCarries (SRowPanel sRowPanel, int actualWidth) {
	    	for (int i = 0; i < contenu.getPanelChildren ().size (); i++) {
				Panel panel = (Panel) contenu.getPanelChildren ().get (i);
				
				String tmpLocation     = this.location;
				String tmpCrossout     = this.crossout;
				String tmpthickness    = this.carrythickness;

				if (panel is SCarryPanel) {
					SCarryPanel sCarryPanel = (SCarryPanel) panel;

					if (sCarryPanel.getLocation () != null)
						tmpLocation = sCarryPanel.getLocation ();
					if (sCarryPanel.getCrossout () != null)
						tmpCrossout = sCarryPanel.getCrossout ();
					if (sCarryPanel.getCarrythickness () != null)
						tmpthickness = sCarryPanel.getCarrythickness ();
				}

				// Child i lines up with column getPosition() + i of the row below; a null result
				// means no cell there, and that carry draws nothing.
				Panel targetPanel = sRowPanel.getPanelForCrossout (this.getPosition () + i);
				if (targetPanel != null) 
					drawLine (targetPanel, tmpCrossout, tmpthickness, actualWidth);
			}
	    }

	    // create Line
	    private void drawLine (Panel targetPanel, String _crossout, String thickness, int actualWidth) {
			// No crossout, or "none", adds no shapes.
			if (_crossout == null || "none".Equals (_crossout))
				return;

			int tterthickness = (int) LengthUtil.getLineThickness (thickness, targetPanel.getBean ().getStyle ().getMathsize ());
			ColorInfo bordercolor = DictionaryColors.getColor (targetPanel.getBean ().getStyle ().getColor (), 0);
			
			// Each keyword is tested by substring search on its own, so a value naming several
			// strokes adds several lines to the same cell.
			if (_crossout.JavaIndexOf ("updiagonalstrike") > -1) {
				LineShape line = new LineShape ();
				line.setAntialias (true);
				line.setLinethickness (tterthickness);
				line.setBorderColor (bordercolor);
				// Runs from bottom-left to top-right, inset by half the thickness at both ends:
				// thickness 3 and width 20 give x from 1 to 18.
				line.setX (tterthickness / 2);
				line.setY (targetPanel.getHeight() - 1);
				line.setEndX (actualWidth - 1 - tterthickness / 2);
				line.setEndY (1);
				targetPanel.getContenu().getShapeList().add(line);
			}

			if (_crossout.JavaIndexOf ("downdiagonalstrike") > -1) {
				LineShape line = new LineShape ();
				line.setAntialias (true);
				line.setLinethickness (tterthickness);
				line.setBorderColor (bordercolor);
				line.setX (tterthickness / 2);
				line.setY (1);
				line.setEndX (actualWidth - 1 - tterthickness / 2);
				line.setEndY (targetPanel.getHeight () - 1);
				targetPanel.getContenu ().getShapeList ().add (line);
			}

			if (_crossout.JavaIndexOf ("verticalstrike") > -1) {
				LineShape line = new LineShape ();
				line.setAntialias (true);
				line.setLinethickness (tterthickness);
				line.setBorderColor (bordercolor);
				// A vertical stroke sits at the middle column, actualWidth / 2, from y 1 to height
				// - 1.
				line.setX (actualWidth / 2);
				line.setY (1);
				line.setEndX (actualWidth / 2);
				line.setEndY (targetPanel.getHeight () - 1);
				targetPanel.getContenu ().getShapeList ().add (line);
			}

			if (_crossout.JavaIndexOf ("horizontalstrike") > -1) {
				LineShape line = new LineShape ();
				line.setAntialias (true);
				line.setLinethickness (tterthickness);
				line.setBorderColor (bordercolor);
				line.setX (tterthickness / 2);
				// Mid-height with integer division: a cell height of 21 gives y 10.
				line.setY ((targetPanel.getHeight () - 1) / 2);
				line.setEndX (actualWidth - 1 - tterthickness / 2);
				line.setEndY ((targetPanel.getHeight () - 1) / 2);
				targetPanel.getContenu ().getShapeList ().add (line);
			}
	    }
	}
}
