/*
 * Lays out an over-script panel, with child 0 as the base and child 1 as the script stacked above
 * it. In non-display style with movable limits, placement is done by SupPanel's superscript
 * layout. Otherwise postionPanels stretches both children to a shared width on the first pass,
 * aligns them horizontally, and places the base below the script plus an optional gap. Baseline
 * and axis follow the base child, and vertical stretching is passed to it.
 */
using System;
using common = quaberia.common;
using beans = quaberia.common.mathml.beans;
using dict = quaberia.common.dict;

namespace quaberia.renderer.panels
{

	/// <summary>
	/// Panel corresponding to the 'Over' bean.
	/// </summary>
	public class OverPanel : Panel
	{
		/// <summary>
		/// Becomes true after the first stacked layout, so later passes skip horizontal stretching;
		/// nothing here resets it.
		/// </summary>
		private bool stretched = false;

		public OverPanel(quaberia.common.mathml.beans.MathMLBean _bean, Panel _parent):base(_bean, _parent)
		{
		}

		public override void positionChildren()
		{
			beans.OverBean O_OverBean = (beans.OverBean) getBean();
			Contenu result = getContenu();

			bool accent = O_OverBean.isAccent();
			System.String align = O_OverBean.getAlign();
			System.String overSpace = O_OverBean.getOverSpace();

			Panel basePanel = (Panel) result.getPanelChildren().@get(0);
			Panel over = (Panel) result.getPanelChildren().@get(1);

			// maxWidth is the wider of base and script; both are aligned within it.
			int maxWidth = over.getWidth();
			if (basePanel.getWidth() > maxWidth)
			{
				maxWidth = basePanel.getWidth();
			}

			if (!O_OverBean.getStyle().isDisplaystyle() && O_OverBean.getMovablelimits())
			{
				SupPanel.postionPanels(basePanel, over, "0", "0");
			}
			else
			{
				postionPanels(basePanel, over, accent, align, overSpace, maxWidth, getDir(), stretched);

				// Dimensions are marked changed only on the first pass, when stretching may have
				// resized the children.
				if (!stretched)
				{
					setChangedDimension(true);
				}

				stretched = true;
			}
		}

		public override void calculateBaseline()
		{
			Contenu result = getContenu();
			Panel p0 = (Panel) result.getPanelChildren().@get(0);

			if (p0.getBaseline() != RendererManager.NOT_SET_VALUE)
			{
				result.setBaseline(p0.getY() + p0.getBaseline());
			}
		}

		public override void calculateAxisLine()
		{
			base.calculateAxisLine();
			Contenu result = getContenu();
			Panel p0 = (Panel) result.getPanelChildren().@get(0);

			if (p0.getAxis() != RendererManager.NOT_SET_VALUE)
			{
				result.setAxis(p0.getY() + p0.getAxis());
			}
		}

		public override void calculateSuperscriptLine()
		{
			Contenu result = getContenu();

			// Uses the baseline when it is set and otherwise falls back to the full content
			// height.
			if (result.getBaseline() != RendererManager.NOT_SET_VALUE)
			{
				result.setSuperscriptline(result.getBaseline());
			}
			else
			{
				result.setSuperscriptline(result.getContenuHeight());
			}
		}

		public static void  postionPanels(Panel _base, Panel sup, bool accent, System.String align, System.String overSpace, int maxWidth, System.String dir, bool stretched)
		{
			// Each child is stretched by the room left after its own left and right widths are
			// taken from maxWidth.
			if (!stretched)
			{
				_base.stretchContentHorizontal(maxWidth - _base.getWidthLeft() - _base.getWidthRight());
				sup.stretchContentHorizontal(maxWidth - sup.getWidthLeft() - sup.getWidthRight());
			}

			// Accents sit directly on the base. Otherwise overSpace is read as a length relative
			// to the base height; for example, if it reads as 4, a script of height 10 at Y 0 puts
			// the base at Y 14.
			int lengthOverSpace = 0;
			if (!accent)
			{
				lengthOverSpace = (int) dict.LengthUtil.getLength(overSpace, _base.getHeight());
			}

			if ("rtl".Equals(dir))
			{
				// Centring uses integer halves: maxWidth 40 and width 15 give X 12. Align values
				// matching no branch leave X unchanged.
				if (align == null || "center".Equals(align))
				{
					sup.setX((maxWidth - sup.getWidth()) / 2);
					_base.setX((maxWidth - _base.getWidth()) / 2);
				}
				else if ("left".Equals(align) || align == null)
				{
					sup.setX(maxWidth - sup.getWidth());
					_base.setX(maxWidth - _base.getWidth());
				}
			}
			else
			{
				if (align == null || "center".Equals(align))
				{
					sup.setX((maxWidth - sup.getWidth()) / 2);
					_base.setX((maxWidth - _base.getWidth()) / 2);
				}
				else if ("right".Equals(align))
				{
					sup.setX(maxWidth - sup.getWidth());
					_base.setX(maxWidth - _base.getWidth());
				}
			}
			_base.setY(sup.getY() + sup.getHeight() + lengthOverSpace);
		}

		public override bool isVerticalStretchy()
		{
			Contenu result = getContenu();
			Panel p0 = (Panel) result.getPanelChildren().@get(0);
			return p0.isVerticalStretchy();
		}

		public override void stretchContentVertical(int maxHeight)
		{
			Contenu result = getContenu();
			Panel p0 = (Panel) result.getPanelChildren().@get(0);
			// Only the base is stretched, and it gets whatever height remains after the rest of
			// the content. For example, content 50, base 30 and target 80 stretch the base to 60.
			int heightPanel2 = result.getContenuHeight() - p0.getHeight();
			p0.stretchContentVertical(maxHeight - heightPanel2);
			setChangedDimension(true);
		}
	}
}
