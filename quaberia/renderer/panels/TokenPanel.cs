using System;
using java.util;
using quaberia.common.mathml.beans;

namespace quaberia.renderer.panels
{
	/// <summary>
	/// <P>A token panel contains mutiple or 1 glyph panel and has 1 parent panel.</P>
	/// </summary>
	public class TokenPanel : Panel
	{
		public TokenPanel(MathMLBean _bean, Panel _parent)
			: base(_bean, _parent)
		{
		}

		/// <summary>place the children according to the direction of the token panel</summary>
		public override void positionChildren()
		{
			Contenu cont = getContenu();
			if ("rtl".Equals(getDir()))
			{

				cont.putChildrenOneAfterOneRTL();
			}
			else
			{

				cont.putChildrenOneAfterOneLTR();
			}

			// Children are first aligned on a common baseline, then shifted so the topmost one
			// sits at y zero.
			cont.moveChildrenOnBaseline(0);
			cont.returnYToZero();
		}

		/// <summary>calculate the baseline comparing the children's origin</summary>
		public override void calculateBaseline()
		{
			Contenu cont = getContenu();
			// Each child with a set baseline overwrites the value, so the last such child decides
			// the baseline.
			for (int i = 0; i < cont.getPanelChildren().size(); i++)
			{
				Panel p = (Panel)cont.getPanelChildren().get(i);

				if (p.getBaseline() == RendererManager.NOT_SET_VALUE) 
					continue;
				cont.setBaseline(p.getY() + p.getBaseline());
			}
		}

		/// <summary>Calculate the higher superscript line comparing the children's origin</summary>
		public override void calculateSuperscriptLine()
		{
			Contenu cont = getContenu();
			// If no child has a superscript line, the panel's line is left as NOT_SET_VALUE.
			int maxSupLine = RendererManager.NOT_SET_VALUE;
			for (int i = 0; i < cont.getPanelChildren().size(); i++)
			{
				Panel p = (Panel)cont.getPanelChildren().get(i);
				if (p.getSuperscriptline() == RendererManager.NOT_SET_VALUE) 
					continue;
				if (p.getContenu().getSuperscriptline() > maxSupLine)
				{
					maxSupLine = p.getContenu().getSuperscriptline();
				}
			}
			cont.setSuperscriptline(maxSupLine);
		}
		

		public override bool hasIsOnlyText()
		{
			Contenu cont = getContenu();
			// An empty token counts as text only.
			for (int i = 0; i < cont.getPanelChildren().size(); i++)
			{
				Panel p = (Panel)cont.getPanelChildren().@get(i);
				if (!(p is TextPanel))
					return false;
			}
			return true;
		}

		public override double getMaxMathsize()
		{
			return getBean().getStyle().getMathsize();
		}

		/// <summary>
		/// This method returns true if this TokenPanel is breakable before maxWidth.
		/// </summary>
		/// <param name="maxWidth">the width of content or page the token is broken across</param>
		public virtual bool isBreakableTokenPanelBefore(int maxWidth,
										   int initialWidth)
		{
			Contenu cont = getContenu();
			// A lone child must itself be splittable against the full width, even when it fits.
			if (cont.getPanelChildren().size() == 1)
			{
				//	single child token panel
				Panel child = (Panel)cont.getPanelChildren().@get(0);
				if (!isBreakableTokenChildBefore(child, maxWidth))
					return false;
			}
			for (int i = 0; i < cont.getPanelChildren().size(); i++)
			{
				Panel child = (Panel)cont.getPanelChildren().@get(i);
				// Only the first child is tested, against the width left after its offset: x 10
				// and limit 40 leave 30.
				if (child.getX() + child.getWidth() > maxWidth && i == 0 )
				{
					if (!isBreakableTokenChildBefore(child,
						maxWidth - child.getX()))
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// This method returns true if the child is breakable before maxWidth.
		/// </summary>
		/// <param name="child">the child to break</param>
		/// <param name="maxWidth">the width of content or page the child is broken across</param>
		private bool isBreakableTokenChildBefore(Panel child, int maxWidth)
		{
			// Glyphs are never split; children that are neither glyph nor text count as breakable.
			if (child is GlyphPanel)
				return false;

			if (child is TextPanel)
			{
				TextPanel textChild = (TextPanel)child;
				return textChild.isBreakableTextBefore(maxWidth);
			}
			else
				return true;
		}

		/// <summary>
		/// This method breaks this TokenPanel at maxWidth.
		/// It returns a TokenPanel created from the subset of this token.
		/// </summary>
		/// <param name="maxWidth">the width of content or page the token is broken across</param>
		public TokenPanel breakToken(int maxWidth, int initialWidth)
		{
			Contenu cont = getContenu();
			ArrayList breakBeanList = new ArrayList();
			bool flag = false;
			int n = 0;

			for (int i = 0; i < cont.getPanelChildren().size(); i++)
			{
				Panel child = (Panel)cont.getPanelChildren().get(i);
				if (flag) 
				{
					breakBeanList.add(child);
				}
				else
				{
					// The first child crossing the limit decides the split: an unsplittable one
					// moves whole, a text child keeps its head and its returned tail moves, and
					// all later children follow.
					if (child.getX() + child.getWidth() > maxWidth)
					{
						if (!isBreakableTokenChildBefore(child, maxWidth - child.getX()))
						{
							breakBeanList.add(child);
							n = i;
						}
						else
						{
							n = i + 1;
							if (child is TextPanel)
							{
								TextPanel textChild = (TextPanel)child;
								TextPanel breakTextChild =
									textChild.breakText(maxWidth - child.getX());

								if (breakTextChild != null)
								{
									breakBeanList.add(breakTextChild);
								}
							}
						}
						flag = true;
					}
				}
			}

			// Null when no child crosses the limit and nothing was split off.
			if (breakBeanList.size() == 0) return null;
			
			TokenBean tokenBean = (TokenBean)getBean();
			int maxChn = tokenBean.getChildren().size();
			// The bound is read before removing, and each remove(n) shifts the rest down, so
			// everything from n onward is dropped; bean and panel children must match in order.
			for (int i = 0; i < maxChn; i++) 
			{
				if (i >= n) {
					tokenBean.getChildren().remove(n);
					cont.getPanelChildren().remove(n);
				}
			}
			calculateWidth();
			TokenBean newTokenBean = getNewBean(getBean());
			// The style is copied; the CSS style and default style are passed over as they are.
			newTokenBean.setStyle(getBean().getStyle().getCopy());
			newTokenBean.setCssstyle(getBean().getCssstyle());
			newTokenBean.setCurrentDefStyle(getBean().getCurrentDefStyle());
			TokenPanel newTokenPanel = getNewPanel(newTokenBean, getParent());
			for (int i = 0; i < breakBeanList.size(); i++)
			{
				Panel child = (Panel)breakBeanList.@get(i);
				newTokenPanel.getContenu().getPanelChildren().add(child);
				newTokenBean.addChild(child.getBean());
			}
			newTokenPanel.calculateWidth();
			// The split-off part keeps this token's height instead of recomputing it.
			newTokenPanel.getContenu().setContenuHeight(cont.getContenuHeight());
			return newTokenPanel;
		}

		private TokenPanel getNewPanel(TokenBean newTokenBean, Panel parent)
		{
			// Only SBean and TBean are handled; any other type yields null.
			if (newTokenBean is SBean)
				return new SPanel(newTokenBean, getParent());

			if (newTokenBean is TBean)
				return new TPanel(newTokenBean, getParent());
			else return null;
		}

		
		private TokenBean getNewBean(MathMLBean bean)
		{
			if (bean is SBean)
				return new SBean(getBean().getParentBean());

			if (bean is TBean)
				return new TBean(getBean().getParentBean());
			else return null;
		}
	}
}
