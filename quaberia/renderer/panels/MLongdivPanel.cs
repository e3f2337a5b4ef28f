/*
 * Lays out a long-division figure by positioning already-measured child panels and adding line
 * shapes to the content. Children are read by index: 0 is a stack panel, 1 is the panel held as
 * longdiv, and 2 to 4 are optional panels called left, leftdelim and rightdelim. positionChildren
 * chooses a layout from the bean's longdivstyle string, sets child X and Y values, and adds
 * strokes through drawHorizontalLine and drawVerticalLine. Any unmatched style is drawn by
 * DrawOperators.drawLongDiv instead. Gaps are multiples of the stack's row space, and stroke
 * thickness is the "medium" line thickness at the bean's mathsize.
 */
using System;
using dict = quaberia.common.dict;
using shapes = quaberia.renderer.shapes;

namespace quaberia.renderer.panels
{

	/// <summary>
	/// Panel corresponding to the 'MLongdiv' bean.
	/// </summary>
	public class MLongdivPanel:Panel
	{
		private quaberia.common.mathml.beans.MLongdivBean mLongdivBean = null;
		private Contenu contenu = null;

		public MLongdivPanel(quaberia.common.mathml.beans.MathMLBean _bean, Panel _parent):base(_bean, _parent)
		{
			// Caches the bean cast to MLongdivBean and the content container so positionChildren
			// can reuse them without casting again.
			mLongdivBean = (quaberia.common.mathml.beans.MLongdivBean) getBean();
			contenu = getContenu();
		}

		/// <summary>
		/// In every branch, spacing is measured in the stack's row space r. For example, with r = 4
		/// a 3r gap is 12 units, and a stroke at 1.5r (6 units) sits halfway inside that gap.
		/// </summary>
		public override void positionChildren()
		{
			System.String longdivstyle = mLongdivBean.getLongdivstyle();
			StackPanel stack = (StackPanel) contenu.getPanelChildren().@get(0);
			Panel longdiv = (Panel) contenu.getPanelChildren().@get(1);
			Panel left = null;
			Panel leftdelim = null;
			Panel rightdelim = null;
			// Optional children are picked up only when the list is long enough; otherwise left,
			// leftdelim and rightdelim stay null, and the branches that use them expect them to be
			// present.
			if (contenu.getPanelChildren().size() > 2)
			{
				left = (Panel) contenu.getPanelChildren().@get(2);
			}
			if (contenu.getPanelChildren().size() > 3)
			{
				leftdelim = (Panel) contenu.getPanelChildren().@get(3);
			}
			if (contenu.getPanelChildren().size() > 4)
			{
				rightdelim = (Panel) contenu.getPanelChildren().@get(4);
			}

			// Places longdiv below the stack's first line and to the right of the stack, 3r away
			// on both axes. It then draws a top rule across both, a vertical rule between stack
			// and longdiv, and a bottom rule under longdiv.
			if ("righttop".Equals(longdivstyle))
			{
				Panel op1 = (Panel) stack.getAllLines().@get(0);
				int op1Height = op1.getHeight();
				int op1Width = stack.getWidth();
				// For example, a first-line height of 20 with r = 4 puts longdiv at Y 32 and the
				// top rule at Y 26, midway through the 12-unit gap.
				longdiv.setY(op1Height + 3 * stack.getRowSpaces());
				longdiv.setX(op1Width + 3 * stack.getRowSpaces());
				int lineThickness = (int) dict.LengthUtil.getLineThickness("medium", mLongdivBean.getStyle().getMathsize());
				//horizontal_line
				drawHorizontalLine(0, (int)(op1Height + 1.5 * stack.getRowSpaces()), op1Width + 4 * stack.getRowSpaces() + longdiv.getWidth(), lineThickness);
				//vertical_line
				drawVerticalLine(op1Width + stack.getRowSpaces(), (int)(op1Height + 1.5 * stack.getRowSpaces()), longdiv.getHeight() + 3 * stack.getRowSpaces(), lineThickness);
				//horizontal_line
				drawHorizontalLine(op1Width + stack.getRowSpaces() - lineThickness / 2, (int)(op1Height + 1.5 * stack.getRowSpaces()) + longdiv.getHeight() + 3 * stack.getRowSpaces(), (int)(3 * stack.getRowSpaces() + longdiv.getWidth() + 0.5 * lineThickness), lineThickness);
			}
			else if ("stackedrightright".Equals(longdivstyle))
			{
				// Puts longdiv and left in one column 3r to the right of the whole stack, with
				// left 3r below longdiv. The vertical rule spans the stack height, and the
				// horizontal rule separates longdiv from left.
				longdiv.setX(stack.getWidth() + 3 * stack.getRowSpaces());
				left.setX(stack.getWidth() + 3 * stack.getRowSpaces());
				left.setY(longdiv.getHeight() + 3 * stack.getRowSpaces());
				int width = left.getWidth();
				// width becomes the larger of the left and longdiv widths so the horizontal rule
				// covers both panels.
				if (width < longdiv.getWidth())
				{
					width = longdiv.getWidth();
				}
				int lineThickness = (int) dict.LengthUtil.getLineThickness("medium", mLongdivBean.getStyle().getMathsize());
				//vertical_line
				drawVerticalLine((int)(stack.getWidth() + 1.5 * stack.getRowSpaces()), 0, stack.getHeight(), lineThickness);
				//horizontal_line
				drawHorizontalLine((int)(stack.getWidth() + 1.5 * stack.getRowSpaces()), (int)(longdiv.getHeight() + 1.5 * stack.getRowSpaces()), (int)(width + 1.5 * stack.getRowSpaces()), lineThickness);
			}
			else if ("mediumstackedrightright".Equals(longdivstyle))
			{
				// Same placement as stackedrightright, but the column follows the wider of the
				// stack's first two lines only. Nothing is placed or drawn when the stack has
				// fewer than two lines.
				java.util.List lines = stack.getAllLines();
				if (lines.size() > 1)
				{
					Panel pt1 = (Panel) lines.@get(0);
					Panel pt2 = (Panel) lines.@get(1);
					int max = pt1.getWidth();
					if (pt2.getWidth() > max)
					{
						max = pt2.getWidth();
					}
					// For example, with line widths 30 and 42 and r = 4, longdiv and left go to X
					// 54.
					longdiv.setX(max + 3 * stack.getRowSpaces());
					left.setX(max + 3 * stack.getRowSpaces());
					left.setY(longdiv.getHeight() + 3 * stack.getRowSpaces());
					int width = left.getWidth();
					if (width < longdiv.getWidth())
					{
						width = longdiv.getWidth();
					}
					// max is reused as the rule's X position, 1.5r past the wider line. With the
					// numbers above that is 48. The vertical rule then runs down past the bottom
					// of left.
					max = (int)(max + 1.5 * stack.getRowSpaces());
					int lineThickness = (int) dict.LengthUtil.getLineThickness("medium", mLongdivBean.getStyle().getMathsize());
					//vertical_line
					drawVerticalLine(max, 0, longdiv.getHeight() + 4 * stack.getRowSpaces() + left.getHeight(), lineThickness);
					//horizontal_line
					drawHorizontalLine(max, (int)(longdiv.getHeight() + 1.5 * stack.getRowSpaces()), (int)(width + 1.5 * stack.getRowSpaces()), lineThickness);
				}
			}
			else if ("shortstackedrightright".Equals(longdivstyle))
			{
				// Same placement as the medium variant. The vertical rule stops at the horizontal
				// rule, reaching half a line thickness beyond it so the two strokes meet at the
				// corner.
				java.util.List lines = stack.getAllLines();
				if (lines.size() > 1)
				{
					Panel pt1 = (Panel) lines.@get(0);
					Panel pt2 = (Panel) lines.@get(1);
					int max = pt1.getWidth();
					if (pt2.getWidth() > max)
					{
						max = pt2.getWidth();
					}
					longdiv.setX(max + 3 * stack.getRowSpaces());
					left.setX(max + 3 * stack.getRowSpaces());
					left.setY(longdiv.getHeight() + 3 * stack.getRowSpaces());
					int width = left.getWidth();
					if (width < longdiv.getWidth())
					{
						width = longdiv.getWidth();
					}
					max = (int)(max + 1.5 * stack.getRowSpaces());
					int lineThickness = (int) dict.LengthUtil.getLineThickness("medium", mLongdivBean.getStyle().getMathsize());
					//vertical_line
					drawVerticalLine(max, 0, (int)(longdiv.getHeight() + 1.5 * stack.getRowSpaces() + lineThickness / 2), lineThickness);
					//horizontal_line
					drawHorizontalLine(max, (int)(longdiv.getHeight() + 1.5 * stack.getRowSpaces()), (int)(width + 1.5 * stack.getRowSpaces()), lineThickness);
				}
			}
				// parenthesis : the basic one
			else if ("left/\\right".Equals(longdivstyle) || "left)(right".Equals(longdivstyle))
			{
				// Places panels left to right with 4r gaps: longdiv, leftdelim, stack, rightdelim,
				// left. The stack's advance uses its first line's width. Both delimiters are
				// centred vertically against left's height; for example, left 40 and delimiter 30
				// give delimiter Y 5. No lines are drawn.
				java.util.List lines = stack.getAllLines();
				if (lines.size() > 0)
				{
					Panel pt1 = (Panel) lines.@get(0);
					leftdelim.setX(longdiv.getWidth() + 4 * stack.getRowSpaces());
					stack.setX(leftdelim.getX() + leftdelim.getWidth() + 4 * stack.getRowSpaces());
					rightdelim.setX(stack.getX() + pt1.getWidth() + 4 * stack.getRowSpaces());
					left.setX(rightdelim.getX() + rightdelim.getWidth() + 4 * stack.getRowSpaces());
					leftdelim.setY((left.getHeight() - leftdelim.getHeight()) / 2);
					rightdelim.setY((left.getHeight() - rightdelim.getHeight()) / 2);
				}
			}
			else if (":right=right".Equals(longdivstyle))
			{
				// Keeps the stack at X 0 and places leftdelim after its first line, then longdiv,
				// rightdelim and left, all with 4r gaps. Both delimiters are centred vertically
				// against left's height.
				java.util.List lines = stack.getAllLines();
				if (lines.size() > 0)
				{
					Panel pt1 = (Panel) lines.@get(0);
					leftdelim.setX(pt1.getWidth() + 4 * stack.getRowSpaces());
					longdiv.setX(leftdelim.getX() + leftdelim.getWidth() + 4 * stack.getRowSpaces());
					rightdelim.setX(longdiv.getX() + longdiv.getWidth() + 4 * stack.getRowSpaces());
					left.setX(rightdelim.getX() + rightdelim.getWidth() + 4 * stack.getRowSpaces());
					leftdelim.setY((left.getHeight() - leftdelim.getHeight()) / 2);
					rightdelim.setY((left.getHeight() - rightdelim.getHeight()) / 2);
				}
			}
			else if ("stackedleftleft".Equals(longdivstyle))
			{
				// Mirror image of stackedrightright. longdiv and left are right-aligned in a
				// column as wide as the wider of the two, and the stack starts 3r after that
				// column. For example, widths 50 and 30 put left at X 0 and longdiv at X 20.
				int width = left.getWidth();
				if (width < longdiv.getWidth())
				{
					width = longdiv.getWidth();
				}
				longdiv.setX(width - longdiv.getWidth());
				left.setX(width - left.getWidth());
				stack.setX(width + 3 * stack.getRowSpaces());
				left.setY(longdiv.getHeight() + 3 * stack.getRowSpaces());
				int lineThickness = (int) dict.LengthUtil.getLineThickness("medium", mLongdivBean.getStyle().getMathsize());
				//vertical
				drawVerticalLine((int)(width + 1.5 * stack.getRowSpaces()), 0, stack.getHeight(), lineThickness);
				//horizontal
				drawHorizontalLine(0, (int)(longdiv.getHeight() + 1.5 * stack.getRowSpaces()), (int)(width + 1.5 * stack.getRowSpaces()), lineThickness);
			}
			else if ("stackedleftlinetop".Equals(longdivstyle))
			{
				// Puts left above the stack, both starting 3r right of longdiv, and moves longdiv
				// and the stack 3r below left. One rule runs under longdiv and one runs above the
				// stack. A vertical rule, padded by half a thickness at each end, joins them.
				Panel op1 = (Panel) stack.getAllLines().@get(0);
				int op1Height = op1.getHeight();
				int lineThickness = (int) dict.LengthUtil.getLineThickness("medium", mLongdivBean.getStyle().getMathsize());
				left.setX(longdiv.getWidth() + 3 * stack.getRowSpaces());
				longdiv.setY(left.getHeight() + 3 * stack.getRowSpaces());
				stack.setX(longdiv.getWidth() + 3 * stack.getRowSpaces());
				stack.setY(left.getHeight() + 3 * stack.getRowSpaces());
				// horizontal
				drawHorizontalLine(0, (int)(longdiv.getY() + longdiv.getHeight() + 1.5 * stack.getRowSpaces()), (int)(longdiv.getWidth() + 1.5 * stack.getRowSpaces()), lineThickness);
				drawHorizontalLine((int)(longdiv.getWidth() + 1.5 * stack.getRowSpaces()), (int)(left.getHeight() + 1.5 * stack.getRowSpaces()), (int)(stack.getWidth() + 1.5 * stack.getRowSpaces()), lineThickness);

				// vertical line starts in the middle of horizontal line with error of 0.5*lineThickness
				// then ends in the middle of top line with error of 0.5*lineThickness
				drawVerticalLine((int)(longdiv.getWidth() + 1.5 * stack.getRowSpaces()), (int)(left.getHeight() + 1.5 * stack.getRowSpaces() - lineThickness / 2), longdiv.getHeight() + 3 * stack.getRowSpaces() + lineThickness, lineThickness);
			}
			else
			{
				// Any other longdivstyle value, including null, lands here. A rectangle is built
				// from the longdiv and stack sizes, the width of a ")" at the rectangle's height
				// sets the curve width, and drawLongDiv adds the shape. Then longdiv moves below
				// the first line and the stack shifts past longdiv plus that width.
				Panel op1 = (Panel) stack.getAllLines().@get(0);
				int op1Height = op1.getHeight();
				shapes.QuabeRiaRectangle rect = new shapes.QuabeRiaRectangle(longdiv.getWidth() + stack.getRowSpaces(), op1Height + stack.getRowSpaces() * 1.5, stack.getWidth() + stack.getRowSpaces(), longdiv.getHeight() + 3 * stack.getRowSpaces());
				System.String des = ")";
				int width = (int) dict.DictionaryOperators.getWidth(des, rect.getHeight());
				int lineThickness = (int) dict.LengthUtil.getLineThickness("medium", mLongdivBean.getStyle().getMathsize());
				shapes.DrawOperators.drawLongDiv(contenu, rect, mLongdivBean.getStyle(), lineThickness, quaberia.common.dict.DictionaryColors.getColor(mLongdivBean.getStyle().getColor(), 0), width);
				longdiv.setY(op1Height + 3 * stack.getRowSpaces());
				stack.setX(longdiv.getWidth() + width + 2 * stack.getRowSpaces());
			}


			// Runs after every branch, including those that place nothing, so the content's
			// vertical coordinates are normalised each time.
			contenu.returnYToZero();
		}

		/// <summary>
		/// Adds a non-antialiased stroke in the bean's colour to the content's shape list, running
		/// from (x, y) down to (x, y + height).
		/// </summary>
		private void  drawVerticalLine(int x, int y, int height, int linethickness)
		{
			shapes.LineShape line = new shapes.LineShape();
			line.setAntialias(false);
			line.setLinethickness(linethickness);
			line.setBorderColor(quaberia.common.dict.DictionaryColors.getColor(mLongdivBean.getStyle().getColor(), 0));
			line.setX(x);
			line.setY(y);
			line.setEndX(x);
			line.setEndY(y + height);
			getContenu().getShapeList().add(line);
		}

		/// <summary>
		/// Works like the vertical helper, but runs from (x, y) to (x + width, y) and also records
		/// width on the shape.
		/// </summary>
		private void  drawHorizontalLine(int x, int y, int width, int linethickness)
		{
			shapes.LineShape line = new shapes.LineShape();
			line.setAntialias(false);
			line.setLinethickness(linethickness);
			line.setBorderColor(quaberia.common.dict.DictionaryColors.getColor(mLongdivBean.getStyle().getColor(), 0));
			line.setX(x);
			line.setY(y);
			line.setEndX(x + width);
			line.setEndY(y);
			line.setWidth(width);
			getContenu().getShapeList().add(line);
		}
	}
}
