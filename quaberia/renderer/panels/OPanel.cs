/*
 * Lays out a MathML operator token: it takes the operator's left and right spacing from its bean,
 * shifts its content right by the left space, and widens it by the right space. It picks the
 * baseline from the first child or leaves it unset. It can also redraw the glyph stretched to a
 * requested height or width. saveOneTimeBeforeStretch must run before any stretch, because
 * relative minsize and maxsize values are multiplied by the unstretched size it records. Until
 * then that size is zero, so every relative target comes out as zero. The stretch methods clamp
 * the request to maxsize, then minsize, clear the shape list and draw the operator again through
 * DrawOperators.
 */
using System;
using java.util;
using quaberia.common.dict;
using quaberia.renderer.shapes;
using quaberia.common.mathml.beans;
namespace quaberia.renderer.panels
{
	public class OPanel : TokenPanel
	{
		private bool largeOperator = false;
		private int lspace = 0;
		private int rspace = 0;


		/// <summary>
		/// stretchyVertical is set to true after a stretched redraw by either the horizontal or the
		/// vertical method.
		/// </summary>
		private bool stretchyVertical = false;
		private bool stretchyHorizontal = false;
		/// <summary>
		/// Share of the height growth used when asking the dictionary for a glyph width; with 0.3,
		/// growing from 20 to 98 gives 20 + 78 * 0.3 = 43.4.
		/// </summary>
		private double CONST_STRETCH_V = 0.3;
		private double CONST_STRETCH_H = 0;


		/// <summary>
		/// Content size before any stretch, captured once by saveOneTimeBeforeStretch and used as
		/// the base for relative sizes.
		/// </summary>
		private double realHeight = 0;
		private double realWidth = 0;
		private bool saveOneTime = false;


		public OPanel(MathMLBean _bean, Panel _parent) : base(_bean, _parent)
		{
			OBean bean = (OBean)getBean();
			largeOperator = bean.getLargeop();
		}


		public override void addChildrenToPanel()
		{
			base.addChildrenToPanel();

			OBean bean = (OBean)getBean();

			// In right-to-left direction the bean's values are swapped, so its lspace becomes the
			// extra width added in calculateWidth and its rspace becomes the shift applied in
			// positionChildren.
			if ("rtl".Equals(getDir()))
			{
				rspace = bean.getLspace();
				lspace = bean.getRspace();
			}
			else
			{
				lspace = bean.getLspace();
				rspace = bean.getRspace();
			}
		}

		/// <summary>
		/// Recomputes only the children flagged as changed and does not call the base version.
		/// </summary>
		public override void calculateChildrenDimension()
		{
			Contenu contenu = getContenu();
			for (int i = 0; i < contenu.getPanelChildren().size(); i++)
			{
				Panel panel = (Panel)contenu.getPanelChildren().get(i);
				if (panel.isChangedDimension())
				{
					panel.calculateDimension();
				}
			}
		}

		public override void positionChildren()
		{
			base.positionChildren();

			Contenu contenu = getContenu();
			// A zero or negative lspace leaves children and shapes where the base positioning put
			// them.
			if (lspace > 0)
			{
				contenu.moveChildrenOnX(lspace);
				contenu.moveShapeOnX(lspace);
			}
		}



		public override void calculateWidth()
		{
			base.calculateWidth();
			Contenu contenu = getContenu();
			contenu.setContenuWidth(contenu.getContenuWidth() + rspace);
		}

		public override void calculateBaseline()
		{
			OBean bean = (OBean)getBean();
			Contenu contenu = getContenu();
			// a simple relation like = , >, < , ... takes its baseline from the first child
			if (!(DictionaryOperators.displayLikeText(getText()) && !bean.getLargeop()))
			{
				contenu.setBaseline(RendererManager.NOT_SET_VALUE);
				contenu.setSuperscriptline(RendererManager.NOT_SET_VALUE);
			}
			else
			{
                contenu.setBaselineFromFirstChild();
			}
		}

		public override void saveOneTimeBeforeStretch()
		{
			// Only the first call records a size, so repeated stretch passes scale from the
			// unstretched glyph and do not compound.
			if (saveOneTime)
			{
				return;
			}
			Contenu contenu = getContenu();
			realHeight = contenu.getContenuHeight();
			realWidth = contenu.getContenuWidth();
			saveOneTime = true;

		}

		public override void stretchChildrenVertical()
		{
			OBean bean = (OBean)getBean();
			if (bean.isVerticalStretchy())
			{
				string minSize = bean.getMinsize();
				string maxSize = bean.getMaxsize();
				if (minSize != null)
				{
					// A value without units is a ratio of the saved height; with units it is used
					// directly as the target height.
					bool isAbsolute = LengthUtil.hasUnits(minSize);
					double size = LengthUtil.getLength(minSize, 1);

					// A minimum only triggers a stretch when it exceeds 1, and a maximum only when
					// it is below 1. Example: a relative minsize of 2 with realHeight 20 requests
					// 40.
					if (size > 1)
					{
						calculateNewHeight(size, isAbsolute);
					}
				}
				if (maxSize != null && !"infinity".Equals(maxSize))
				{
					bool isAbsolute = LengthUtil.hasUnits(maxSize);
					double size = LengthUtil.getLength(maxSize, 1);

					if (size < 1)
					{
						calculateNewHeight(size, isAbsolute);
					}
				}
			}

		}

		public override void stretchChildrenHorizontal()
		{
			OBean bean = (OBean)getBean();
			if (bean.isHorizontalStretchy())
			{
				string minSize = bean.getMinsize();
				string maxSize = bean.getMaxsize();
				if (minSize != null)
				{
					bool isAbsolute = LengthUtil.hasUnits(minSize);
					double size = LengthUtil.getLength(minSize, 1);
					if (size > 1)
					{
						if (isAbsolute)
						{
                            stretchContentHorizontal((int)size);
						}
						else
						{
                            // A relative size is a ratio of the saved width, so a minsize of 1.5
                            // on width 40 requests 60.
                            int newSize = (int)(realWidth * size);
                            stretchContentHorizontal(newSize);
						}
					}
				}
				if (maxSize != null && !"infinity".Equals(maxSize))
				{
					bool isAbsolute = LengthUtil.hasUnits(maxSize);
					double size = LengthUtil.getLength(maxSize, 1);
					if (size < 1)
					{
						if (isAbsolute)
						{
							stretchContentHorizontal((int)size);
						}
						else
						{
							int newSize = (int)(realWidth * size);
							stretchContentHorizontal(newSize);
						}
					}
				}
			}
		}


		public override void endCalculateDimension()
		{
			// Flipping happens only here, after all dimension work, and only for right-to-left
			// direction.
			if ("rtl".Equals(getDir()))
			{
				drawSymetricVertical();
			}
		}

		private void calculateNewHeight(double size, bool isAbsolute)
		{
			// newHeight is computed in both cases but used only for a relative size.
			int newHeight = (int)(realHeight * size);
			if (isAbsolute)
			{
				stretchContentVertical((int)size);
			}
			else
			{
                stretchContentVertical(newHeight);
			}
		}

		public override void cleanupStretchy()
		{
			// The child panels are dropped only once a stretched glyph has been drawn into this
			// panel's own shape list.
			if (stretchyHorizontal || stretchyVertical)
			{
				Contenu contenu = getContenu();
				contenu.getPanelChildren().clear();
			}
		}

		private string getText()
		{
			OBean bean = (OBean)getBean();
			List children = getBean().getChildren();
			// Returns the first child's text, or an empty string when there are no children. The
			// cast expects that child to be a TextBean.
			if (children != null && children.size() > 0)
			{
				TextBean text = (TextBean)children.get(0);
				string str = text.getText();
				return str;
			}
			return "";
		}


		private void drawSymetricVertical()
		{
            Contenu contenu = getContenu();
            // Does nothing unless there is exactly one child panel holding exactly one shape and
            // that shape is a TextShape.
            if (contenu.getPanelChildren().size() == 1)
            {
                Panel panel = (Panel)contenu.getPanelChildren().get(0);
                List list = panel.getContenu().getShapeList();
                if (list.size() == 1)
                {
                    QuabeRiaShape shape = (QuabeRiaShape)list.get(0);
                    if (shape is TextShape)
                    {
                        TextShape textShape = (TextShape)shape;
                        textShape.setFlipVertical(true);
                    }
                }
            }
		}

		public override void stretchContentHorizontal(int maxWidthContent)
		{
			OBean bean = (OBean)getBean();
			Contenu contenu = getContenu();
			List children = getBean().getChildren();
			if (children != null && children.size() > 0)
			{
				TextBean text = (TextBean)children.get(0);
				string str = text.getText();
                
                // Multi-bar operators are replaced by the single character of the given reference
                // before the stretchiness lookup uses the string.
                if (str.Equals("|||")) {
                	str = DictionaryMathML.convertToChars("&#x2980;"); 
                } else if (str.Equals("||")) {
                	str = DictionaryMathML.convertToChars("&#x2016;"); 
                }

                if (!DictionaryOperators.isHStretchy(str)) {
                    return;
                }
                
				
				string maxSize = bean.getMaxsize();
				// check if there is new max width
				if (maxSize != null && !"infinity".Equals(maxSize))
				{
					bool isAbsolute = LengthUtil.hasUnits(maxSize);
					double size = LengthUtil.getLength(maxSize, 1);
					if (isAbsolute)
					{

						if (maxWidthContent > size)
						{
							maxWidthContent = (int)size;
						}
					}
					else
					{
                        if (maxWidthContent > realWidth * size)
						{
							maxWidthContent = (int)(realWidth * size);
						}
					}
				}
				string minSize = bean.getMinsize();
				// check if there is new max width
				if (minSize != null)
				{
					bool isAbsolute = LengthUtil.hasUnits(minSize);
					double size = LengthUtil.getLength(minSize, 1);
					if (isAbsolute)
					{
						if (maxWidthContent < size)
						{
							maxWidthContent = (int)size;
						}
					}
					else
					{
                        if (maxWidthContent < realWidth * size)
						{
							maxWidthContent = (int)(realWidth * size);
						}
					}
				}

				// A request equal to the saved width leaves the current drawing untouched.
				if (maxWidthContent == realWidth)
				{
					return;
				}

				// we remove - 2 from the width because of the link with the
				// character
				// rectangle. In font, some characters have some insets (have space
				// away from the real character.

                maxWidthContent = maxWidthContent - 2;


                contenu.getShapeList().clear();
                        
				double height = 0;
				// After an earlier stretched redraw the current height is kept. Otherwise, with
				// CONST_STRETCH_H at 0, w stays at realWidth unless the target is narrower. For
				// example, realWidth 30 and target 78 ask the dictionary for the height at width
				// 30.
				if (stretchyVertical)
				{
					height = contenu.getContenuHeight();
				}
				else
				{
					double w = realWidth + (maxWidthContent - realWidth) * CONST_STRETCH_H;
                    if (realWidth > maxWidthContent)
					{
						w = (maxWidthContent);
					}
                
					height = DictionaryOperators.getHeight(str, w);
                }
				
				// The rectangle starts at (1,1) and the content is then set 2 larger, so the glyph
				// has a one-pixel margin on each side and the final width equals the clamped
				// request.
				QuabeRiaRectangle rec = new QuabeRiaRectangle(1,1, maxWidthContent, height);
				

				DrawOperators.draw(contenu, str, rec, getBean().getStyle(), getDir());
                
                contenu.setContenuHeight((int)height + 2);
                contenu.setContenuWidth(maxWidthContent + 2);
                contenu.setBaseline(RendererManager.NOT_SET_VALUE);
                contenu.setSuperscriptline(RendererManager.NOT_SET_VALUE);
                // The axis is put at half the new height because the baseline is left unset after
                // stretching.
                contenu.setAxis(((int)height + 2) / 2);
                
                
                stretchyVertical = true;
			}
		}

		public override void stretchContentVertical(int maxHeightContent)
		{
			OBean bean = (OBean)getBean();
			Contenu contenu = getContenu();
			List children = getBean().getChildren();
			if (children != null && children.size() > 0)
			{
				TextBean text = (TextBean)children.get(0);
				string str = text.getText();
                
                if (str.Equals("|||")) {
                	str = DictionaryMathML.convertToChars("&#x2980;"); 
                } else if (str.Equals("||")) {
                	str = DictionaryMathML.convertToChars("&#x2016;"); 
                }
                
                if (!DictionaryOperators.isVStretchy(str)) {
                    return;
                }
                
				string maxSize = bean.getMaxsize();
				// check if there is new max width
				if (maxSize != null && !"infinity".Equals(maxSize))
				{
					bool isAbsolute = LengthUtil.hasUnits(maxSize);
					double size = LengthUtil.getLength(maxSize, 1);
					if (isAbsolute)
					{
						if (maxHeightContent > size)
						{
							maxHeightContent = (int)(size);
						}
					}
					else
					{
						// A relative maxsize of exactly 1 forbids any vertical growth, so the
						// glyph is not redrawn.
						if (size == 1) { // no stretch then
							return;
						}
						if (maxHeightContent > realHeight * size)
						{
							maxHeightContent = (int)(realHeight * size);
						}
					}
				}
				string minSize = bean.getMinsize();
				// check if there is new max width
				if (minSize != null)
				{
					bool isAbsolute = LengthUtil.hasUnits(minSize);
					double size = LengthUtil.getLength(minSize, 1);
					if (isAbsolute)
					{
						if (maxHeightContent < size)
						{
							maxHeightContent = (int)size;
						}
					}
					else
					{
						if (maxHeightContent < realHeight * size)
						{
							maxHeightContent = (int)(realHeight * size);
						}
					}
				}

				// The request is compared before the 2-pixel inset is removed, so a request equal
				// to the saved height skips the redraw.
				if (maxHeightContent == realHeight)
				{
					return;
				}

				// we remove - 2 from the width because of the link with the
				// character
				// rectangle. In font, some characters have some insets (have space
				// away from the real character.
                
                maxHeightContent = maxHeightContent - 2;

                contenu.getShapeList().clear();
				// Only the glyph width follows this damped height; the glyph is still drawn into
				// the full target height. Example: realHeight 20, request 100 gives a target of
				// 98, a width taken at height 43.4 and a content height of 100.
				double height = realHeight + (maxHeightContent - realHeight) * CONST_STRETCH_V;
                // When shrinking, the target height is used directly instead of the damped value.
                if (realHeight > maxHeightContent)
				{
					height = (maxHeightContent);
				}
                double width = DictionaryOperators.getWidth(str, height);
				QuabeRiaRectangle rec = new QuabeRiaRectangle(1,1, width, maxHeightContent);
				
				DrawOperators.draw(contenu, str, rec, getBean().getStyle(), getDir());
                                             
                // The axis is set from the new content height, (98 + 2) / 2 = 50 in the example
                // above.
                contenu.setContenuHeight(maxHeightContent + 2);
                contenu.setContenuWidth((int)width + 2);
                contenu.setBaseline(RendererManager.NOT_SET_VALUE);
                contenu.setSuperscriptline(RendererManager.NOT_SET_VALUE);
                contenu.setAxis((maxHeightContent + 2) / 2);
                                     
                stretchyVertical = true;
			}
		}

		public override bool isVerticalStretchy()
		{
			OBean bean = (OBean)getBean();
			return bean.isVerticalStretchy();
		}

		public override bool isHorizontalStretchy()
		{
			OBean bean = (OBean)getBean();
			return bean.isHorizontalStretchy();
		}


		public virtual int getLspace()
		{
			return lspace;
		}

		/// <summary>
		/// addChildrenToPanel overwrites a value set here whenever it runs.
		/// </summary>
		public virtual void setLspace(int _lspace)
		{
			lspace = _lspace;
		}

		public virtual int getRspace()
		{
			return rspace;
		}

		public virtual void setRspace(int _rspace)
		{
			rspace = _rspace;
		}

		/// <summary>
		/// This returns true after any stretched redraw, including one done by
		/// stretchContentHorizontal.
		/// </summary>
		public override bool isStretchedVertical()
		{
			return stretchyVertical;
		}
	}

}
