/*
 * Lays out an expression as a row, then encloses it with decorations chosen by a notation string.
 * positionChildren first scans the notation to grow four margins, so the content sits clear of
 * every requested mark. It then shifts the content and its existing shapes by the left and top
 * margins and derives the overall size x by y. A second scan of the same notation appends lines,
 * rectangles, a circle, and long-division, madruwb or radical glyphs to the content's shape list.
 * drawVerticalLine and drawHorizontalLine share the stroke setup, and calculateWidth and
 * calculateHeight run both before measuring and after drawing.
 */
using System;
using quaberia.common.mathml.beans;
using quaberia.common.dict;
using quaberia.common.util;
using quaberia.renderer.shapes;
namespace quaberia.renderer.panels
{
    public class MenclosePanel : RowPanel
    {
        /// <summary>
        /// Explicit cast of the bean in the constructor; it throws InvalidCastException if the bean
        /// is not a MencloseBean.
        /// </summary>
        private MencloseBean mencloseBean = null;
        /// <summary>
        /// Container whose children and shapes are shifted; every decoration below is appended to
        /// its shape list.
        /// </summary>
        private Contenu contenu = null;

        public MenclosePanel(MathMLBean _bean, Panel _parent) : base(_bean,_parent){
            mencloseBean = (MencloseBean) getBean();
            contenu = getContenu();
        }

        /// <summary>
        /// Call order matters: base layout, then measuring, margins, the shift, and drawing, then
        /// remeasuring.
        /// </summary>
        public override void positionChildren(){
            base.positionChildren();
            calculateWidth();
            calculateHeight();
            String notation = mencloseBean.getNotation();
            // With no notation, the enclosure defaults to a long-division sign.
            if (notation==null)
                notation="longdiv";
            // Renamed so the later substring test for "box" no longer matches a rounded box;
            // without it, "roundedbox" would also get a square rectangle.
            notation = StringUtil.replace(notation,"roundedbox","roundedbx");
            // Space, thickness and corner radius are scaled by the style's mathsize and truncated
            // to whole pixels; lineln is a fixed "medium" rule used for the long-division and
            // radical glyphs.
            int space = (int)LengthUtil.getLineThickness(mencloseBean.getSpace(), mencloseBean.getStyle().getMathsize());
            int linethickness = (int)LengthUtil.getLineThickness(mencloseBean.getLinethickness(), mencloseBean.getStyle().getMathsize());
            int radius = (int)LengthUtil.getLineThickness(mencloseBean.getRounded(), mencloseBean.getStyle().getMathsize());
            int lineln = (int)LengthUtil.getLineThickness("medium", mencloseBean.getStyle().getMathsize());
            String braceText = ")";

            // Width of a ")" stretched to the content height plus one rule and the space; this
            // becomes the left margin that long division needs.
            int divSignWidth = (int) DictionaryOperators.getWidth(braceText,contenu.getContenuHeight()+lineln+space);
            int sqrtWidth = SqrtPanel.getSqrtWidth(contenu.getContenuHeight()+space);
            int sqrtHeight = SqrtPanel.getSqrtHeight(contenu.getContenuHeight()+space);
            int sqrtTick = (int)SqrtPanel.getSqrtTick(contenu.getContenuHeight()+space);
            // Only madruwb uses these: 10% of the content width widens its left side, and 20% of
            // the content height extends its drawing rectangle.
            int bottomMargin = (int)(contenu.getContenuWidth() * 0.1);
            int topMargin = (int)(contenu.getContenuHeight() * 0.2);
            // Margins start at zero, and each notation only raises a side to its own need, so
            // combined notations take the largest need per side rather than adding up. With
            // linethickness 1 and space 2, "box left" gives a left margin of 3, not 6.
            int leftMargin = 0, rightMargin = 0,topMarginTool = 0, bottomMarginTool = 0;

            // Each keyword is found by substring search, so several keywords in one string all
            // take effect, in this fixed order.
            if (notation.IndexOf("madruwb") > -1){
                if (leftMargin < bottomMargin + space)
                    leftMargin = bottomMargin + space;
            }
            // Long division reserves room above for its bar and room on the left for the bracket
            // glyph.
            if (notation.IndexOf("longdiv") > -1){
                if (topMarginTool < lineln + space)
                    topMarginTool = lineln + space;
                if (leftMargin < divSignWidth + space) leftMargin = divSignWidth + space;
            }
            // Actuarial has a bar on top and a rule on the right.
            if (notation.IndexOf("actuarial") > -1){
                if (topMarginTool < linethickness + space)
                    topMarginTool = linethickness + space;
                if (rightMargin < space)
                    rightMargin = space;
            }
            if (notation.IndexOf("left") > -1){
                if (leftMargin < linethickness + space)
                    leftMargin = linethickness + space;
            }
            if (notation.IndexOf("right") > -1){
                if (rightMargin < space)
                    rightMargin = space;
            }
            if (notation.IndexOf("top") > -1){
                if (topMarginTool < linethickness + space)
                    topMarginTool = linethickness + space;
            }
            if (notation.IndexOf("bottom") > -1){
                if (bottomMarginTool < space)
                    bottomMarginTool = space;
            }
            // Top and left need the stroke plus space, but right and bottom need only space. The
            // right and bottom strokes are drawn just past x and y, which is why the drawing code
            // later adds linethickness when those margins are non-zero.
            if (notation.IndexOf("box") > -1 || notation.IndexOf("roundedbx") > -1
                    || notation.IndexOf("circle") > -1
                    || notation.IndexOf("updiagonalstrike") > -1
                    || notation.IndexOf("downdiagonalstrike") > -1){
                if (topMarginTool < linethickness + space)
                    topMarginTool = linethickness + space;
                if (leftMargin < linethickness + space)
                    leftMargin = linethickness + space;
                if (bottomMarginTool < space)
                    bottomMarginTool = space;
                if (rightMargin < space)
                    rightMargin = space;
            }
            // The root sign goes on the right for rtl and on the left otherwise; the top must
            // clear its tick plus one pixel.
            if (notation.IndexOf("radical") > -1){
                if (getDir()!=null && getDir().Equals("rtl")){
                    if (rightMargin < sqrtWidth) rightMargin = sqrtWidth;
                }else {
                    if (leftMargin < sqrtWidth)
                        leftMargin = sqrtWidth;
                }
                if (topMarginTool < sqrtTick + space+1)
                    topMarginTool = sqrtTick + space+1;
            }
            // Children and existing shapes move together so they keep their relative places.
            // Decorations are added only after this shift, so they are placed in final coordinates
            // and never moved.
            contenu.moveChildrenOnY(topMarginTool);
            contenu.moveShapeOnY(topMarginTool);
            contenu.moveChildrenOnX(leftMargin);
            contenu.moveShapeOnX(leftMargin);
            // Total extent, for example left 3 + width 40 + right 2 = 45, and top 3 + height 20 +
            // bottom 2 = 25.
            int x = leftMargin + contenu.getContenuWidth() + rightMargin;
            int y = topMarginTool + contenu.getContenuHeight() + bottomMarginTool;
            // The root sign may be taller than the padded content, so it sets the minimum height.
            if (notation.IndexOf("radical") > -1){
                if (y < sqrtHeight) y = sqrtHeight;
            }
            // The rectangle excludes the bracket width, which drawLongDiv receives separately.
            if (notation.IndexOf("longdiv") > -1){
                int width = x;
                if (rightMargin > 0) width = width + linethickness / 2;
                int height = y;
                if (bottomMarginTool > 0) height = height + linethickness;
                QuabeRiaRectangle rect = new QuabeRiaRectangle(0, 0, width - divSignWidth + 1, height);
                DrawOperators.drawLongDiv(contenu,rect,mencloseBean.getStyle(),lineln,DictionaryColors.getColor(mencloseBean.getStyle().getColor(), 0), divSignWidth);
            }
            // The top bar runs past x by one stroke so it meets the right rule drawn at x +
            // linethickness / 2.
            if (notation.IndexOf("actuarial") > -1){
                int height = y;
                if (bottomMarginTool > 0) height = height + linethickness;
                drawHorizontalLine(0,linethickness / 2, x + linethickness,linethickness);
                drawVerticalLine(x + linethickness / 2,0, height,linethickness);
            }
            // Always drawn left to right, whatever the panel direction.
            if (notation.IndexOf("madruwb") > -1){
                int width = x;
                if (rightMargin > 0) width = width + linethickness / 2;
                int height = y;
                if (bottomMarginTool > 0) height = height + linethickness;
                QuabeRiaRectangle rect = new QuabeRiaRectangle(0, 0, width, height + topMargin);
                DrawOperators.drawMadruwb(contenu,rect,mencloseBean.getStyle(),"ltr");
            }
            if (notation.IndexOf("left") > -1){
                int height = y;
                if (bottomMarginTool > 0) height = height + linethickness;
                drawVerticalLine(linethickness / 2,0, height,linethickness);
            }
            if (notation.IndexOf("right") > -1){
                int height = y;
                if (bottomMarginTool > 0) height = height + linethickness;
                drawVerticalLine(x + linethickness / 2,0, height,linethickness);
            }
            // The strike sits at the horizontal middle of the box, including the right stroke when
            // there is one.
            if (notation.IndexOf("verticalstrike") > -1){
                int height = y;
                if (bottomMarginTool > 0) height = height + linethickness;
                int width = x;
                if (rightMargin > 0) width = width + linethickness;
                drawVerticalLine(width / 2,0, height,linethickness);
            }
            if (notation.IndexOf("horizontalstrike") > -1){
                int height = y;
                if (bottomMarginTool > 0) height = height + linethickness;
                int width = x;
                if (rightMargin > 0) width = width + linethickness;
                drawHorizontalLine(0,height / 2, width,linethickness);
            }
            // Drawn at half a stroke from the top, so the whole stroke falls inside the reserved
            // top margin.
            if (notation.IndexOf("top") > -1){
                int width = x;
                if (rightMargin > 0) width = width + linethickness;
                drawHorizontalLine(0,linethickness / 2, width,linethickness);
            }
            // Centred half a stroke below y, just under the content and the bottom space.
            if (notation.IndexOf("bottom") > -1){
                int width = x;
                if (rightMargin > 0) width = width + linethickness;
                drawHorizontalLine(0,y + linethickness / 2, width,linethickness);
            }
            // Runs from bottom-left to top-right; width and height are set to the far coordinates.
            if (notation.IndexOf("updiagonalstrike") > -1){
                LineShape line = new LineShape();
                line.setLinethickness(linethickness);
                line.setBorderColor(DictionaryColors.getColor(mencloseBean.getStyle().getColor(), 0));
                line.setX(linethickness / 2);
                line.setY(y + linethickness / 2);
                line.setEndX(x + linethickness / 2);
                line.setEndY(linethickness / 2);
                line.setWidth(x + linethickness / 2);
                line.setHeight(linethickness / 2);
                getContenu().getShapeList().add(line);
            }
            // Runs from top-left to bottom-right across the full extent.
            if (notation.IndexOf("downdiagonalstrike") > -1){
                LineShape line = new LineShape();
                line.setLinethickness(linethickness);
                line.setBorderColor(DictionaryColors.getColor(mencloseBean.getStyle().getColor(), 0));
                line.setX(linethickness / 2);
                line.setY(linethickness / 2);
                line.setEndX(x + linethickness / 2);
                line.setEndY(y + linethickness / 2);
                line.setWidth(x + linethickness / 2);
                line.setHeight(y + linethickness / 2);
                getContenu().getShapeList().add(line);
            }
            // Antialiasing is off, so the square frame's edges stay on whole pixels; its size
            // covers the extent plus one stroke.
            if (notation.IndexOf("box") > -1){
                RectangleShape rect = new RectangleShape();
                rect.setAntialias(false);
                rect.setLinethickness(linethickness);
                rect.setBorderColor(DictionaryColors.getColor(mencloseBean.getStyle().getColor(), 0));
                rect.setX(0);
                rect.setY(0);
                rect.setWidth(x+linethickness);
                rect.setHeight(y+linethickness);
                getContenu().getShapeList().add(rect);
            }
            // Same frame as box, but antialiased by default and with corners of the radius taken
            // from the rounded attribute.
            if (notation.IndexOf("roundedbx") > -1){
                RectangleShape rect = new RectangleShape();
                rect.setLinethickness(linethickness);
                rect.setBorderColor(DictionaryColors.getColor(mencloseBean.getStyle().getColor(), 0));
                rect.setX(0);
                rect.setY(0);
                rect.setWidth(x+linethickness);
                rect.setHeight(y+linethickness);
                rect.setRondedCorner(radius);
                getContenu().getShapeList().add(rect);
            }
            // The ellipse is centred in the box, and its radii are reduced by half a stroke so the
            // stroke stays inside. For width 46, height 26 and thickness 2, the centre is (23,13)
            // and the radii are 22 and 12.
            if (notation.IndexOf("circle") > -1){
                CircleShape circle = new CircleShape();
                circle.setLinethickness(linethickness);
                circle.setBorderColor(DictionaryColors.getColor(mencloseBean.getStyle().getColor(), 0));
                int width = x;
                if (rightMargin > 0) width = width + linethickness;
                int height = y;
                if (bottomMarginTool > 0) height = height + linethickness;
                circle.setX(width / 2);
                circle.setY(height / 2);
                circle.setRadiusX(width / 2 - linethickness / 2);
                circle.setRadiusY(height / 2 - linethickness / 2);
                circle.setWidth(width / 2);
                circle.setHeight(height / 2);
                getContenu().getShapeList().add(circle);
            }
            // For rtl the sign starts at x - sqrtWidth; otherwise it starts at 0, reaching across
            // to x - sqrtWidth plus half a rule.
            if (notation.IndexOf("radical") > -1){
                if (getDir()!=null && getDir().Equals("rtl"))
                    SqrtPanel.drawSqrt(contenu, x - sqrtWidth, 0, x - sqrtWidth, contenu.getContenuHeight(), sqrtWidth, mencloseBean.getStyle(), false, "0", getDir());
                else 
                    SqrtPanel.drawSqrt(contenu, 0, 0, x - sqrtWidth + lineln / 2, contenu.getContenuHeight(), sqrtWidth, mencloseBean.getStyle(), false, "0", getDir());
            }
            // Recomputed after the shift and the added shapes.
            calculateWidth();
            calculateHeight();
        }

        /// <summary>
        /// Stores half the thickness, rounded up, as the shape width: thickness 3 gives 2 and
        /// thickness 4 gives 2. Antialiasing is off so the rule stays crisp.
        /// </summary>
        private void drawVerticalLine(int x, int y, int height,int linethickness){
            LineShape line = new LineShape();
            line.setAntialias(false);
            line.setLinethickness(linethickness);
            line.setBorderColor(DictionaryColors.getColor(mencloseBean.getStyle().getColor(), 0));
            int width = linethickness / 2;
            if (linethickness % 2 == 1) width++;
            line.setX(x);
            line.setY(y);
            line.setEndX(x);
            line.setEndY(y + height);
            line.setWidth(width);
            line.setHeight(height);
            getContenu().getShapeList().add(line);
        }
        /// <summary>
        /// Mirror of drawVerticalLine: the line runs from x to x + width at one y, and its stored
        /// height is half the thickness, rounded up.
        /// </summary>
        private void drawHorizontalLine(int x, int y,int width, int linethickness) {
            LineShape line = new LineShape();
            line.setAntialias(false);
            line.setLinethickness(linethickness);
            line.setBorderColor(DictionaryColors.getColor(mencloseBean.getStyle().getColor(), 0));
            int height = linethickness / 2;
            if (linethickness % 2 == 1) height++;
            line.setX(x);
            line.setY(y);
            line.setEndX(x + width);
            line.setEndY(y);
            line.setWidth(width);
            line.setHeight(height);
            getContenu().getShapeList().add(line);
        }
    }
}
