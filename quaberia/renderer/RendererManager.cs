/*
 * Turns a MathML bean tree into a tree of render panels. generatePanelStructure picks one panel
 * class per bean through an ordered chain of type tests and constructs it with the given parent.
 * It then calls addChildrenToPanel on the panel to build its content. A labelled table gets a
 * wrapper panel holding an inner table panel, and a bean matching no test falls back to a plain
 * Panel.
 */
using quaberia.common.mathml.beans;
using quaberia.renderer.panels;
namespace quaberia.renderer
{
	public class RendererManager
	{


		/// <summary>
		/// A mutable public static marker for an unset numeric value; reassigning it changes it for
		/// every reader.
		/// </summary>
		public static int NOT_SET_VALUE = - 100000;


		/// <summary>
		///        Parse the Mathml Bean tree and generate a panel system that will be rendered.
		/// </summary> 
		public static Panel generatePanelStructure(MathMLBean bean, Panel parent)
		{
			Panel panelChild = null;
			// The first matching test wins, so a bean type derived from another tested type must
			// come before it; the RowLineBean test precedes RowBean, and TrLabelBean precedes
			// TrBean.
			if (bean is MathBean)
			{
				panelChild = new MathPanel(bean, parent);
			}
			else if (bean is SqrtBean)
			{
				panelChild = new SqrtPanel(bean, parent);
			}
			else if (bean is GlyphBean)
			{
				panelChild = new GlyphPanel(bean, parent);
			}
			else if (bean is TBean)
			{
				panelChild = new TPanel(bean, parent);
			}
			else if (bean is IBean)
			{
				panelChild = new IPanel(bean, parent);
			}
			else if (bean is NBean)
			{
				panelChild = new NPanel(bean, parent);
			}
			else if (bean is OBean)
			{
				panelChild = new OPanel(bean, parent);
			}
			else if (bean is SpaceBean)
			{
				panelChild = new SpacePanel(bean, parent);
			}
			else if (bean is SBean)
			{
				panelChild = new SPanel(bean, parent);
			}
			else if (bean is FracBean)
			{
				panelChild = new FracPanel(bean, parent);
			}
			else if (bean is RootBean)
			{
				panelChild = new RootPanel(bean, parent);
			}
			else if (bean is ErrorBean)
			{
				panelChild = new ErrorPanel(bean, parent);
			}
			else if (bean is PaddedBean)
			{
				panelChild = new PaddedPanel(bean, parent);
			}
			else if (bean is PhantomBean)
			{
				panelChild = new PhantomPanel(bean, parent);
			}
			else if (bean is FencedBean)
			{
				panelChild = new FencedPanel(bean, parent);
			}
			else if (bean is MencloseBean)
			{
				panelChild = new MenclosePanel(bean, parent);
			}
			else if (bean is SubBean)
			{
				panelChild = new SubPanel(bean, parent);
			}
			else if (bean is SupBean)
			{
				panelChild = new SupPanel(bean, parent);
			}
			else if (bean is SubSupBean)
			{
				panelChild = new SubSupPanel(bean, parent);
			}
			else if (bean is UnderBean)
			{
				panelChild = new UnderPanel(bean, parent);
			}
			else if (bean is OverBean)
			{
				panelChild = new OverPanel(bean, parent);
			}
			else if (bean is UnderOverBean)
			{
				panelChild = new UnderOverPanel(bean, parent);
			}
			else if (bean is MultiBean)
			{
				panelChild = new MultiPanel(bean, parent);
			}
			else if (bean is PrescriptBean)
			{
				panelChild = new PrescriptPanel(bean, parent);
			}
			else if (bean is TableBean)
			{
				TableBean table = (TableBean)bean;
				// An unlabelled table follows the common path; a labelled one is assembled here
				// and returns early.
				if (table.getHasLabel() == false)
				{
					panelChild = new TablePanel(bean, parent);
				}
				else
				{
					panelChild = new TableLabelPanel(bean, parent);
					// The inner table panel's parent is the label panel, not the caller's parent.
					// Its children are built before it is added to the label panel's content, and
					// the labels are added after.
					TablePanel table2 = new TablePanel(bean, panelChild);
					table2.addChildrenToPanel();
					panelChild.getContenu().getPanelChildren().add(table2);
					TableLabelPanel t = (TableLabelPanel)panelChild;
					t.addLabelChildren();

					// Returning here skips the common addChildrenToPanel call below, so the label
					// panel's content is only what was added above.
					return panelChild;
				}
			}
			else if (bean is TrLabelBean)
			{
				panelChild = new TrLabelPanel(bean, parent);
			}
			else if (bean is TrBean)
			{
				panelChild = new TrPanel(bean, parent);
			}
			else if (bean is TdBean)
			{
				panelChild = new TdPanel(bean, parent);
			}
			else if (bean is MLongdivBean)
			{
				panelChild = new MLongdivPanel(bean, parent);
			}
			else if (bean is StackBean)
			{
				panelChild = new StackPanel(bean, parent);
			}
			else if (bean is SGroupBean)
			{
				panelChild = new SGroupPanel(bean, parent);
			}
			else if (bean is SCarriesBean)
			{
				panelChild = new SCarriesPanel(bean, parent);
			}
			else if (bean is SRowBean)
			{
				panelChild = new SRowPanel(bean, parent);
			}
			else if (bean is SCarryBean)
			{
				panelChild = new SCarryPanel(bean, parent);
			}
			else if (bean is SLineBean)
			{
				panelChild = new SLinePanel(bean, parent);
			}
			else if (bean is ActionBean)
			{
				panelChild = new ActionPanel(bean, parent);
			}
			else if (bean is TextBean)
			{
				panelChild = new TextPanel(bean, parent);
			}
			else if (bean is RowLineBean)
			{
				panelChild = new RowLinePanel(bean, parent);
			}
			else if (bean is RowBean)
			{
				panelChild = new RowPanel(bean, parent);
			}
			else if (bean is NoneBean)
			{
				panelChild = new NonePanel(bean, parent);
			}
			else
			{
				// Any bean type not tested above, including a null bean, gets a plain Panel.
				panelChild = new Panel(bean, parent);
			}

			// Children are added only after the panel is constructed, so a panel constructor runs
			// before any of its child panels exist.
			panelChild.addChildrenToPanel();

			return panelChild;
		}


	}

}
