/*
 * Lays out a group of elementary-math rows, recursing into nested groups. positionGroup stacks the
 * children vertically, each handler returning the y where the next child starts. The other methods
 * walk the same child tree to count and find rows, attach each carries panel to the row after it,
 * measure digit widths and column counts, and shift each row's column position to align rows by
 * left edge, decimal point, centre or right end. Nested SGroupPanel children are handled by
 * calling the same method on them.
 */
using System;
using System.Collections.Generic;
using quaberia.common.mathml.beans;

namespace quaberia.renderer.panels {
	public class SGroupPanel : Panel {
		// Common data
		private SGroupBean sGroupBean     = null;
		private Contenu    contenu        = null;

		public SGroupPanel (MathMLBean _bean, Panel _parent)
			: base (_bean, _parent) {

			this.contenu = this.getContenu ();
			this.sGroupBean = (SGroupBean) this.getBean ();
		}

	    // Calculate all children dimensions
	    public override void positionChildren () {
	    }

	    // ====================================== Actions ======================================

	    // Position of group
		public virtual int positionGroup (int parentY, int maxNumberOfColumns, int actualWidth, int colSpaces, int rowSpaces, String align) {
			// startY is in this group's own coordinates, starting at 0; parentY is used only in
			// the returned value.
			int startY = 0;

			for (int i = 0; i < contenu.getPanelChildren ().size (); i++) {
				Panel panelChild = (Panel) contenu.getPanelChildren ().get (i);
				panelChild.setY (startY);

				if (panelChild is SGroupPanel) {
			 		SGroupPanel sGroupPanel = (SGroupPanel) panelChild;
					startY = sGroupPanel.positionGroup (startY, maxNumberOfColumns, actualWidth, colSpaces, rowSpaces, align);
				} else if (panelChild is SRowPanel) {
			 		SRowPanel sRowPanel = (SRowPanel) panelChild;
					startY = sRowPanel.positionOnX (startY, actualWidth, colSpaces, rowSpaces, align);
				} else if (panelChild is SLinePanel) {
			 		SLinePanel sLinePanel = (SLinePanel) panelChild;
			 		startY = sLinePanel.drawLine (startY, maxNumberOfColumns, actualWidth, colSpaces, rowSpaces);
				} 

				// After the first child of a long-division group two extra row spacings are left,
				// e.g. rowSpaces 4 adds 8.
				if (i == 0 && this.sGroupBean.isFirstLineLongDiv ()) {
					startY += 2 * rowSpaces;
				}
			}

			// Width and height are computed only after every child has its y set.
			this.calculateWidth ();
			this.calculateHeight ();
			// Returns the y at which the parent places its next child: parentY plus this group's
			// height plus one row spacing.
			return parentY + this.getHeight () + rowSpaces;
		}

		// Return of all rows
	    public virtual void getLines (java.util.List lines) {
		 	// Appends rows depth first in child order; SCarriesPanel derives from SRowPanel and
		 	// there is no carries check here, so carries panels are appended too.
		 	java.util.List elements = contenu.getPanelChildren ();

		 	for (int i = 0; i < elements.size (); i++) {
				Panel panel = (Panel) contenu.getPanelChildren ().get (i);
				if (panel is SGroupPanel) {
			 		SGroupPanel sGroupPanel = (SGroupPanel) panel;
			 		sGroupPanel.getLines (lines);
			 	} else if (panel is SRowPanel) {
			 		lines.add (panel);
			 	}
		 	}
	    }

		// Return specify position row
	    public virtual SRowPanel getRowLine (int index) {
		 	// index counts only rows that are not carries panels, depth first. A nested group
		 	// either returns the row or has its row count subtracted, e.g. index 3 with a first
		 	// subgroup of 2 rows goes on at index 1.
		 	java.util.List elements = contenu.getPanelChildren ();

			for (int i = 0; i < elements.size (); i++) {
				Panel panel = (Panel) contenu.getPanelChildren ().get (i);
				if (panel is SGroupPanel) {
			 		SGroupPanel sGroupPanel = (SGroupPanel) panel;
			 		SRowPanel row2 = sGroupPanel.getRowLine (index);
			 		if (row2 != null)
			 			return row2;

			 		index -= sGroupPanel.getNbOfRowLines ();
			 	} else if (panel is SCarriesPanel) {
			 		continue;
				} else if (panel is SRowPanel) {
					if (index == 0)
						return (SRowPanel) panel;

					index--;
				}
			}

			return null;
	    }

		// Return number of row
	    public virtual int getNbOfRowLines () {
		 	// Counts rows the same way getRowLine indexes them, skipping carries panels, so
		 	// getRowLine(getNbOfRowLines() - 1) returns the last row.
		 	int nb = 0;

		 	java.util.List elements = contenu.getPanelChildren ();
		 	for (int i = 0; i < elements.size (); i++) {
				Panel panel = (Panel) contenu.getPanelChildren ().get (i);
				if (panel is SGroupPanel) {
			 		SGroupPanel sGroupPanel = (SGroupPanel) panel;
			 		nb += sGroupPanel.getNbOfRowLines ();
			 	} else if (panel is SCarriesPanel) {
			 		continue;
				} else if (panel is SRowPanel) {
					nb++;
				}
		 	}

		 	return nb;
	    }	

	    // Treating carries and lines
	    public virtual void postionCarriesAndLines (int actualWidth) {
		 	// A carries panel applies to the panel right after it; if that is a group, the group's
		 	// first row is used instead. A carries panel that is the last child has no target and
		 	// is skipped.
		 	java.util.List elements = contenu.getPanelChildren ();

		 	for (int i = 0; i < elements.size (); i++) {
		 		Panel panelChild = (Panel) contenu.getPanelChildren ().get (i);

				if (panelChild is SGroupPanel) {
			 		SGroupPanel sGroupPanel = (SGroupPanel) panelChild;
			 		sGroupPanel.postionCarriesAndLines (actualWidth);
				} else if (panelChild is SCarriesPanel) {
			 		SCarriesPanel sCarriesPanel = (SCarriesPanel) panelChild;

			 		if (i < elements.size () - 1) {
				 		Panel panel = (Panel) contenu.getPanelChildren ().get (i+1);
				 		if (panel is SGroupPanel) {
					 		SGroupPanel sGroupPanel = (SGroupPanel) panel;
					 		panel = sGroupPanel.getFirstRowLine ();
					 		// Only a following group with no row makes this carries panel draw
					 		// nothing.
					 		if (panel == null)
					 			continue;
				 		} 

				 		// getFirstRowLine has no carries check, so a group that starts with a
				 		// carries panel hands that panel over as the target.
				 		if (panel is SRowPanel) {
					 		SRowPanel sRowPanel = (SRowPanel) panel;
					 		sCarriesPanel.processCarries (sRowPanel, actualWidth);
				 		}
					}
				}
		 	}
	    }

	    // Return first row of group
		Panel getFirstRowLine () {
		 	// Returns on the first nested group met, even when it yields null, without looking at
		 	// later children.
		 	java.util.List elements = contenu.getPanelChildren ();

			for (int i = 0; i < elements.size (); i++) {
				Panel panel = (Panel) contenu.getPanelChildren ().get (i);
				if (panel is SGroupPanel) {
			 		SGroupPanel sGroupPanel = (SGroupPanel) panel;
			 		return sGroupPanel.getFirstRowLine ();
				}

				if (panel is SRowPanel) {
					return panel;
				}
			}

			return null;
	    }

	    // Calculate max length of digit characters 
	    public virtual int calculateMaxDigitWidth () {
	    	// Largest digit width over all rows that are not carries panels, at any depth; 0 for
	    	// an empty group.
	    	int maxDigitWidth = 0;

	    	for (int i = 0; i < contenu.getPanelChildren ().size (); i++) {
				Panel panelChild   = (Panel) contenu.getPanelChildren ().get (i);
				
				int digitWidth = 0;
				if (panelChild is SGroupPanel) {
			 		SGroupPanel sGroupPanel = (SGroupPanel) panelChild;
			 		digitWidth = sGroupPanel.calculateMaxDigitWidth ();
				} else if (panelChild is SCarriesPanel) {
					continue;
				} else if (panelChild is SRowPanel) {
			 		SRowPanel sRowPanel = (SRowPanel) panelChild;
					digitWidth = sRowPanel.calculateMaxDigitWidth ();
				} 

				if (digitWidth > maxDigitWidth)
					maxDigitWidth = digitWidth;
			}

			return maxDigitWidth;
	    }

	    // Calculate max length of area
	    public virtual int calculateMaxColumns () {
	    	// The columns a row reaches are its start position plus its cell count, e.g. position
	    	// 2 with 5 cells reaches 7; carries panels have no check here and count as rows.
	    	int maxColumns = 0;

	    	for (int i = 0; i < contenu.getPanelChildren ().size (); i++) {
				Panel panelChild = (Panel) contenu.getPanelChildren ().get (i);
				
				int columns = 0;
				if (panelChild is SGroupPanel) {
			 		SGroupPanel sGroupPanel = (SGroupPanel) panelChild;
			 		columns = sGroupPanel.calculateMaxColumns ();
				} else if (panelChild is SRowPanel) {
			 		SRowPanel sRowPanel = (SRowPanel) panelChild;
			 		columns = sRowPanel.getPosition () + sRowPanel.getContenu ().getPanelChildren ().size ();
				} 

				if (columns > maxColumns)
					maxColumns = columns;
			}

			return maxColumns;
	    }

	    // Return to zero position
	    public virtual void returnToZeroPosition () {
			// Shifts every row and line so the smallest position becomes 0, e.g. a minimum of -3
			// adds 3 to all.
			int startPosition = this.getMinPosition ();
			this.moveAllRowsWith (- startPosition);
	    }

	    private void moveAllRowsWith (int diff) {
	    	for (int i = 0; i < contenu.getPanelChildren ().size (); i++) {
				Panel panel = (Panel) contenu.getPanelChildren ().get (i);
				if (panel is SGroupPanel) {
			 		SGroupPanel sGroupPanel = (SGroupPanel) panel;
			 		sGroupPanel.moveAllRowsWith (diff);
				} else if (panel is SRowPanel) {
			 		SRowPanel sRowPanel = (SRowPanel) panel;
			 		sRowPanel.setPosition (sRowPanel.getPosition () + diff);
				} else if (panel is SLinePanel) {
			 		SLinePanel sLinePanel = (SLinePanel) panel;
			 		sLinePanel.setPosition (sLinePanel.getPosition () + diff);
				}
			}
	    }

	    private int getMinPosition ()
	    {
			// -NOT_SET_VALUE is the starting value and marks "no position"; children that are not
			// a group, row or line keep it and are ignored. If nothing lowers it, 0 is returned
			// and no shift happens, so a nested group with no rows reports 0, and that 0 takes
			// part in the minimum.
			int startPosition = -RendererManager.NOT_SET_VALUE;

	    	for (int i = 0; i < contenu.getPanelChildren ().size (); i++) {
				Panel panel = (Panel) contenu.getPanelChildren ().get (i);
				
				int position = -RendererManager.NOT_SET_VALUE;
				if (panel is SGroupPanel) {
			 		SGroupPanel sGroupPanel = (SGroupPanel) panel;
			 		position = sGroupPanel.getMinPosition ();
				} else if (panel is SRowPanel) {
			 		SRowPanel sRowPanel = (SRowPanel) panel;
			 		position = sRowPanel.getPosition ();
				} else if (panel is SLinePanel) {
			 		SLinePanel sLinePanel = (SLinePanel) panel;
			 		position = sLinePanel.getPosition ();
				}

				if (position != -RendererManager.NOT_SET_VALUE) {
					if (position < startPosition) {
						startPosition = position;
					}
				}
			}
			
			if (startPosition == -RendererManager.NOT_SET_VALUE)
				return 0;

			return startPosition;
		}

		/// <summary>
		/// Moves each child left by a running offset that starts at the incoming offset plus this
		/// group's position and grows by the group's shift after every child. Nested groups receive
		/// the running offset. E.g. incoming 0, position 1, shift 2 move the children by 1, 3 and
		/// 5.
		/// </summary>
		public virtual void setPositionAndShift (int diffPosition) {
			diffPosition += this.sGroupBean.getPosition ();

	    	for (int i = 0; i < contenu.getPanelChildren ().size (); i++) {
				Panel panel = (Panel) contenu.getPanelChildren ().get (i);
				if (panel is SGroupPanel) {
			 		SGroupPanel sGroupPanel = (SGroupPanel) panel;
			 		sGroupPanel.setPositionAndShift (diffPosition);
				} else if (panel is SRowPanel) {
			 		SRowPanel sRowPanel = (SRowPanel) panel;
			 		sRowPanel.setPosition (sRowPanel.getPosition () - diffPosition);
				} else if (panel is SLinePanel) {
			 		SLinePanel sLinePanel = (SLinePanel) panel;
			 		sLinePanel.setPosition (sLinePanel.getPosition () - diffPosition);
				}

				diffPosition += this.sGroupBean.getShift ();
			}
	    }

	    // Return length of max part numer
	    public virtual void setMaxDecimalPosition (int maxDecimalPoint) {
	    	// Aligns decimal points: each row moves right by the gap between the target and its
	    	// own decimal position, e.g. target 4 with a row at 2 moves it by 2. Lines are set to
	    	// the target directly.
	    	for (int i = 0; i < contenu.getPanelChildren ().size (); i++) {
				Panel panel = (Panel) contenu.getPanelChildren ().get (i);
				if (panel is SGroupPanel) {
			 		SGroupPanel sGroupPanel = (SGroupPanel) panel;
					sGroupPanel.setMaxDecimalPosition (maxDecimalPoint);
				} else if (panel is SRowPanel) {
			 		SRowPanel sRowPanel = (SRowPanel) panel;
					int diff = maxDecimalPoint - sRowPanel.getDecimapPosition ();
					sRowPanel.setPosition (sRowPanel.getPosition () + diff);
				} else if (panel is SLinePanel) {
			 		SLinePanel sLinePanel = (SLinePanel) panel;
					sLinePanel.setPosition (maxDecimalPoint);
				}
			}
	    }

	    // Return length of max part numer
	    public virtual int getMaxDecimalPosition () {
			// Largest decimal position of any row at any depth, never below 0.
			int maxDecimalPosition = 0;

	    	for (int i = 0; i < contenu.getPanelChildren ().size (); i++) {
				Panel panel = (Panel) contenu.getPanelChildren ().get (i);
				
				int decimalPosition = 0;
				if (panel is SGroupPanel) {
			 		SGroupPanel sGroupPanel = (SGroupPanel) panel;
			 		decimalPosition = sGroupPanel.getMaxDecimalPosition ();
				} else if (panel is SRowPanel) {
			 		SRowPanel sRowPanel = (SRowPanel) panel;
			 		decimalPosition = sRowPanel.getDecimapPosition ();
				} 

				if (decimalPosition > maxDecimalPosition)
					maxDecimalPosition = decimalPosition;
			}

			return maxDecimalPosition;
	    }

		// Center position of group
	    public virtual void setCenterPosition (int maxPosition) {
	    	for (int i = 0; i < contenu.getPanelChildren ().size (); i++) {
				Panel panel = (Panel) contenu.getPanelChildren ().get (i);
				if (panel is SGroupPanel) {
			 		SGroupPanel sGroupPanel = (SGroupPanel) panel;
					sGroupPanel.setCenterPosition (maxPosition);
				} else if (panel is SRowPanel) {
			 		SRowPanel sRowPanel = (SRowPanel) panel;
					// Half the free columns, with integer division: maxPosition 7 and 4 cells give
					// a move of 1.
					int diff = (maxPosition - sRowPanel.getContenu ().getPanelChildren ().size ()) / 2;
					sRowPanel.setPosition (sRowPanel.getPosition () + diff);					
				} else if (panel is SLinePanel) {
			 		SLinePanel sLinePanel = (SLinePanel) panel;
					sLinePanel.setPosition (maxPosition);
				}
			}
	    }

	    // Set specify position
	    public virtual void setMaxPosition (int maxPosition) {
	    	for (int i = 0; i < contenu.getPanelChildren ().size (); i++) {
				Panel panel = (Panel) contenu.getPanelChildren ().get (i);
				if (panel is SGroupPanel) {
			 		SGroupPanel sGroupPanel = (SGroupPanel) panel;
					sGroupPanel.setMaxPosition (maxPosition);
				} else if (panel is SRowPanel) {
			 		SRowPanel sRowPanel = (SRowPanel) panel;
					// Right-aligns rows: maxPosition 7 and 4 cells give a move of 3.
					int diff = (maxPosition - sRowPanel.getContenu ().getPanelChildren ().size ());
					sRowPanel.setPosition (sRowPanel.getPosition () + diff);					
				} else if (panel is SLinePanel) {
			 		SLinePanel sLinePanel = (SLinePanel) panel;
					sLinePanel.setPosition (maxPosition);
				}
			}
	    }

	    // Return length of max position
	    public virtual int getMaxPosition () {
			// Largest cell count of any row, without the rows' start positions, unlike
			// calculateMaxColumns; 0 for an empty group.
			int maxPosition = 0;

	    	for (int i = 0; i < contenu.getPanelChildren ().size (); i++) {
				Panel panelChild = (Panel) contenu.getPanelChildren ().get (i);
				
				int position = 0;
				if (panelChild is SGroupPanel) {
			 		SGroupPanel sGroupPanel = (SGroupPanel) panelChild;
			 		position = sGroupPanel.getMaxPosition ();
				} else if (panelChild is SRowPanel) {
			 		SRowPanel sRowPanel = (SRowPanel) panelChild;
			 		position = sRowPanel.getContenu ().getPanelChildren ().size ();
				} 

				if (position > maxPosition)
					maxPosition = position;
			}

			return maxPosition;
	    }
	}
}
