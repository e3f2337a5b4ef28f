/*
 * Builds the lists of guide lines, border lines and background rectangles that each panel keeps
 * for drawing behind its content. processPanels rebuilds the whole panel tree through
 * buildBackgroundShapes. Then, for a MathPanel whose style asks for it, it adds a red vertical
 * line at the math element's max width. buildBackgroundShapes clears and refills each panel's list
 * from the bean style, CSS border colours and types, margins and border widths, then recurses into
 * every child panel. Every shape is inserted at index 0, so each list ends up in reverse order of
 * creation, with the background rectangle first.
 */
using System;
using quaberia.common;
using quaberia.common.util;
using quaberia.common.dict;
using quaberia.common.mathml.beans;
using quaberia.implspec;
using quaberia.renderer.shapes;
using quaberia.renderer.panels;


using java.util;

namespace quaberia.renderer.actions
{
	public class DrawBackgroundAction
	{
	    public static void processPanels(Panel panel) 
	    {
	        buildBackgroundShapes(panel);
	
	        // The list is read after buildBackgroundShapes has cleared and refilled it, so the
	        // max-width line is added to the fresh list rather than being wiped out.
	        List bgShapes = panel.getBgShapeList();
	        if (panel is MathPanel) 
	        {
	            MathBean bean = (MathBean)panel.getBean();
	            if (bean.getStyle().isDrawMaxwidthline()) 
	            {
	                // maxwidth is resolved against the math size and truncated to whole pixels.
	                // The line then runs from y 0 down to the last pixel row, height - 1.
	                int maxWidth = (int)LengthUtil.getLength(bean.getMaxwidth(), panel.getBean().getStyle().getMathsize());
	                LineShape lineShape = new LineShape();
	                lineShape.setAntialias(false);
	                lineShape.setLinethickness(1);
	                lineShape.setBorderColor(new ColorInfo("FF0000", "red"));
	                lineShape.setX(maxWidth);
	                lineShape.setY(0);
	                lineShape.setEndX(maxWidth);
	                lineShape.setEndY(panel.getHeight() - 1);
	                bgShapes.add(0, lineShape);
	            }
	        }
	    }

	    /**
	     * Baseline DrawLine
	     */
	    public static void buildBackgroundShapes(Panel panel) 
	    {
	        // A TableLabelPanel gets no shapes of its own and its list is left untouched. Its
	        // children are still visited by the loop at the end.
	        Boolean isNode = true;
	        if (panel is TableLabelPanel) 
	        {
	            isNode = false;
	        }

	        if (isNode) 
	        {
	            MathMLBean bean = panel.getBean();
	            CSSStyle cssStyle = bean.getCssstyle();
	            // Clearing first stops repeated calls from piling up duplicate shapes in the same
	            // list.
	            panel.getBgShapeList().clear();
	            List shapes = panel.getBgShapeList();
	            // 기준선
	            if (bean.getStyle().isDrawBaseline() && panel.getBaseline() > RendererManager.NOT_SET_VALUE) 
	            {
	                // Each guide line is drawn only when its style flag is on and the panel's
	                // value is above NOT_SET_VALUE. Baseline, superscript line and axis each span
	                // x 0 to width - 1, one pixel thick, without antialiasing, in red, blue and
	                // green respectively.
	                LineShape baseLine = new LineShape();
	                baseLine.setAntialias(false);
	                baseLine.setLinethickness(1);
	                baseLine.setBorderColor(new ColorInfo("FF0000", "red"));
	                baseLine.setX(0);
	                baseLine.setY(panel.getBaseline());
	                baseLine.setEndX(panel.getWidth() - 1);
	                baseLine.setEndY(panel.getBaseline());
	                shapes.add(0, baseLine);
	            }
	            // 중위선
	            if (bean.getStyle().isDrawSuperscriptline() && panel.getSuperscriptline() > RendererManager.NOT_SET_VALUE) 
	            {
	                LineShape scriptLine = new LineShape();
	                scriptLine.setAntialias(false);
	                scriptLine.setLinethickness(1);
	                scriptLine.setBorderColor(new ColorInfo("0000FF", "blue"));
	                scriptLine.setX(0);
	                scriptLine.setY(panel.getSuperscriptline());
	                scriptLine.setEndX(panel.getWidth() - 1);
	                scriptLine.setEndY(panel.getSuperscriptline());
	                shapes.add(0, scriptLine);
	            }
	            // 수식선
	            if (bean.getStyle().isDrawAxisline() && panel.getAxis() > RendererManager.NOT_SET_VALUE) 
	            {
	                LineShape axisLine = new LineShape();
	                axisLine.setAntialias(false);
	                axisLine.setLinethickness(1);
	                axisLine.setBorderColor(new ColorInfo("00FF00", "green"));
	                axisLine.setX(0);
	                axisLine.setY(panel.getAxis());
	                axisLine.setEndX(panel.getWidth() - 1);
	                axisLine.setEndY(panel.getAxis());
	                shapes.add(0, axisLine);
	            }
	            // 테두리선
	            if (panel.getBorder_width_top() > 0) 
	            {
	                // Each border edge is drawn only for a positive width, as a single line
	                // centred half a stroke inside the margin edge. Example: top width 3 and
	                // margin_top 2 give deltaY 3 / 2 = 1, which puts the line at y 3. When the
	                // stroke is thicker than getMinLimitLine, the line is lengthened by one pixel
	                // at its far end.
	                LineShape borderLine = new LineShape();
	                int strokeWidth = panel.getBorder_width_top();
	                int deltaY = strokeWidth / 2;
	                int deltaX = 0;
	                // Strokes thicker than QuabeRiaTransform.getMinLimitLine() are extended one
	                // pixel past the right end.
	                if (strokeWidth > QuabeRiaTransform.getMinLimitLine()) deltaX = 1;
	                borderLine.setAntialias(false);
	                borderLine.setLinethickness(strokeWidth);
	                borderLine.setBorderColor(cssStyle.getBorder_color_top());
	                borderLine.setType(cssStyle.getBorder_style_top());
	                borderLine.setX(panel.getMargin_left());
	                borderLine.setY(panel.getMargin_top() + deltaY);
	                borderLine.setEndX(panel.getWidth() - 1 - panel.getMargin_right() + deltaX);
	                borderLine.setEndY(panel.getMargin_top() + deltaY);
	                shapes.add(0, borderLine);
	            }
	            if (panel.getBorder_width_left() > 0) 
	            {
	                LineShape borderLine = new LineShape();
	                int strokeWidth = panel.getBorder_width_left();
	                int deltaX = strokeWidth / 2;
	                int deltaY = 0;
	                // For the vertical edges, the same thickness threshold lengthens the line by
	                // one pixel at the bottom instead of at the right.
	                if (strokeWidth > QuabeRiaTransform.getMinLimitLine()) deltaY = 1;
	                borderLine.setAntialias(false);
	                borderLine.setLinethickness(strokeWidth);
	                borderLine.setBorderColor(cssStyle.getBorder_color_left());
	                borderLine.setType(cssStyle.getBorder_style_left());
	                borderLine.setX(panel.getMargin_left() + deltaX);
	                borderLine.setY(panel.getMargin_top());
	                borderLine.setEndX(panel.getMargin_left() + deltaX);
	                borderLine.setEndY(panel.getHeight() - 1 - panel.getMargin_bottom() + deltaY);
	                shapes.add(0, borderLine);
	            }
	            if (panel.getBorder_width_bottom() > 0) 
	            {
	                LineShape borderLine = new LineShape();
	                int strokeWidth = panel.getBorder_width_bottom();
	                int deltaY = strokeWidth / 2;
	                // For the bottom and right edges, QuabeRiaTransform.addPixel(strokeWidth) is
	                // taken off the half-stroke before measuring inward from the far edge.
	                deltaY -= QuabeRiaTransform.addPixel(strokeWidth);
	                int deltaX = 0;
	                if (strokeWidth > QuabeRiaTransform.getMinLimitLine()) deltaX = 1;
	                borderLine.setAntialias(false);
	                borderLine.setLinethickness(strokeWidth);
	                borderLine.setBorderColor(cssStyle.getBorder_color_bottom());
	                borderLine.setType(cssStyle.getBorder_style_bottom());
	                borderLine.setX(panel.getMargin_left());
	                borderLine.setY(panel.getHeight() - 1 - panel.getMargin_bottom() - deltaY);
	                borderLine.setEndX(panel.getWidth() - 1 - panel.getMargin_right() + deltaX);
	                borderLine.setEndY(panel.getHeight() - 1 - panel.getMargin_bottom() - deltaY);
	                shapes.add(0, borderLine);
	            }
	            if (panel.getBorder_width_right() > 0) 
	            {
	                LineShape borderLine = new LineShape();
	                int strokeWidth = panel.getBorder_width_right();
	                int deltaX = strokeWidth / 2;
	                // Mirrors the bottom edge horizontally: x is measured inward from width - 1 -
	                // margin_right by the adjusted half stroke.
	                deltaX -= QuabeRiaTransform.addPixel(strokeWidth);
	                int deltaY = 0;
	                if (strokeWidth > QuabeRiaTransform.getMinLimitLine()) deltaY = 1;
	                borderLine.setAntialias(false);
	                borderLine.setLinethickness(strokeWidth);
	                borderLine.setBorderColor(cssStyle.getBorder_color_right());
	                borderLine.setType(cssStyle.getBorder_style_right());
	                borderLine.setX(panel.getWidth() - 1 - panel.getMargin_right() - deltaX);
	                borderLine.setY(panel.getMargin_top());
	                borderLine.setEndX(panel.getWidth() - 1 - panel.getMargin_right() - deltaX);
	                borderLine.setEndY(panel.getHeight() - 1 - panel.getMargin_bottom() + deltaY);
	                shapes.add(0, borderLine);
	            }
	            // A rectangle is made only for a non-null bgcolor. It is filled with no outline
	            // and covers the panel minus its four margins. For example, width 30 with left
	            // margin 2 and right margin 3 gives a rectangle 25 wide at x 2.
	            if (bean.getStyle().getBgcolor() != null) 
	            {
	                ColorInfo bgColor = DictionaryColors.getColor(bean.getStyle().getBgcolor(), 0xffffff);
	                RectangleShape bgShape = new RectangleShape();
	                bgShape.setLinethickness(0);
	                bgShape.setFill(true);
	                bgShape.setFillColor(bgColor);
	                bgShape.setX(panel.getMargin_left());
	                bgShape.setY(panel.getMargin_top());
	                bgShape.setWidth(panel.getWidth() - panel.getMargin_right() - panel.getMargin_left());
	                bgShape.setHeight(panel.getHeight() - panel.getMargin_bottom() - panel.getMargin_top());
	                shapes.add(0, bgShape);
	            }
	        }

	        // The recursion covers every child, including the children of a skipped
	        // TableLabelPanel, so one call on the root rebuilds the whole tree.
	        Contenu con = panel.getContenu();
	        for (int i = 0; i < con.getPanelChildren().size(); i++) 
	        {
	            Panel subNode = (Panel)con.getPanelChildren().get(i);
	            buildBackgroundShapes(subNode);
	        }
	    }
	}
}
