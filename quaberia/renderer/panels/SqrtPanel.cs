/*
 * Draws a square-root sign around a row's laid-out content. calculateDimension first lets the
 * inherited row logic size and place the lines. It then measures the radical for the resulting
 * height, draws the glyph and an overbar into the content's shape list, and adds an end stroke
 * when the bean is closed. Finally it shifts the children and their axis and baseline down, and
 * right in LTR, so they sit under the bar. The static helpers derive width, height and stroke
 * thickness from the same content height through UNDERLINE and TICK_CONST.
 */
using System;

using quaberia.common;
using quaberia.common.mathml.beans;
using quaberia.common.util;
using quaberia.common.dict;
using quaberia.renderer.shapes;

namespace quaberia.renderer.panels
{
    /// <summary>
    /// msqrt.
    /// msqrt is equivalent to mrow.
    /// </summary>
    public class SqrtPanel : RowPanel
    {
        public SqrtPanel(MathMLBean _bean, Panel _parent) : base(_bean, _parent) { }

        /// <summary>
        /// Fraction of the content height added to the radical's height. The glyph is drawn h + h *
        /// UNDERLINE tall.
        /// </summary>
        private static double UNDERLINE = 0.2;
        /// <summary>
        /// Stroke thickness per unit of content height, clamped to at least 1 in getSqrtTick.
        /// </summary>
        private static double TICK_CONST = 0.04d;
        public static double getUnderline() { return UNDERLINE; }

        public override void calculateDimension()
        {
            Contenu cRes = getContenu();
            // Shapes are cleared first, so recalculating doesn't draw a second radical over the
            // first.
            cRes.getShapeList().clear();

            base.calculateDimension();

            SqrtBean myBean = (SqrtBean)this.getBean();

            int height = cRes.getContenuHeight();
            int contentWidth = cRes.getContenuWidth();
            MathMLStyle style = cRes.getBean().getStyle();
            // The radical is sized from the row content's height before any shift.
            int sqrtwidth = getSqrtWidth(height);
            QuabeRiaPoint pe = null;
            if ("rtl".Equals(getDir()))
            {
                pe = drawSqrt(cRes, contentWidth, 0, contentWidth, height, sqrtwidth, style, myBean.isClosed(), myBean.getClosedLength(), getDir());
                if (myBean.isClosed())
                {
                    cRes.moveChildrenOnX((int)(pe.getY()) + 1);
                }
            }
            else
            {
                pe = drawSqrt(cRes, 0, 0, contentWidth, height, sqrtwidth, style, myBean.isClosed(), myBean.getClosedLength(), getDir());
                // In LTR the glyph is drawn at X 0, and the content moves right by the returned X,
                // which is sqrtWidth - 1.
                cRes.moveChildrenOnX((int)(pe.getX()));
                // Pour que le calcul de la largeur prenne en compte l'etat ferme (closed) du sqrt.
                // Il faut prendre en compte le margin right du sqrt car il n'est pas construit comme les autres objets
                // avec un espace interne entre le bord et le contenu.
                setInsideMarginRight(1);
            }

            // The returned Y lies just below the bar. Example: with content height 50 the tick is
            // 2, the returned Y is 4, and children move down by 5.
            cRes.moveChildrenOnY((int)(pe.getY()) + 1);
            // Baseline and axis move with the children, but only when they were set, so
            // NOT_SET_VALUE is never offset.
            if (cRes.getBaseline() != RendererManager.NOT_SET_VALUE)
            {
                int delty = (int)(pe.getY()) + 1;
                cRes.setBaseline(cRes.getBaseline() + delty);
            }
            if (cRes.getAxis() != RendererManager.NOT_SET_VALUE)
            {
                int delty = (int)(pe.getY()) + 1;
                cRes.setAxis(cRes.getAxis() + delty);
            }
        }

        public override void calculateSuperscriptLine()
        {
            Contenu cRes = getContenu();
            // A radical reports no superscript line, replacing the row's pass-through logic.
            cRes.setSuperscriptline(RendererManager.NOT_SET_VALUE);
        }

        public static int getSqrtWidth(int h) {
            string c = DictionaryMathML.convertToChars("&Sqrt;");
            // The width is looked up at the enlarged height. For example, h 50 gives a lookup
            // height of 60.
            int delt = (int)(h * UNDERLINE);
            return (int)DictionaryOperators.getWidth(c, h + delt);
        }

        public static int getSqrtHeight(int h)
        {
            int delt = (int)(h * UNDERLINE);
            return h + delt;
        }

        public static double getSqrtTick(int h)
        {
            // Example: h 50 gives 2.0, and h 20 gives 0.8, which is raised to 1.
            double localtick = h * TICK_CONST;
            if (localtick < 1d) localtick = 1d;
            return localtick;
        }

        public static QuabeRiaPoint drawSqrt(Contenu contenu, int x, int y, int w, int h, int sqrtWidth, MathMLStyle style, bool isClosed, string closedLengthString, string dir) {
            int delt = (int)(h * UNDERLINE);
            double localtick = getSqrtTick(h);

            if ("rtl".Equals(dir))
            {
                if (isClosed) {
                    // In RTL, a closed radical moves the glyph right by the tick plus 1, leaving
                    // room for the end stroke drawn near X 1.
                    x = x + (int)localtick + 1;
                }
            }

            // The glyph box starts one pixel below y and spans the enlarged height.
            QuabeRiaRectangle rectangle = new QuabeRiaRectangle(x, y + 1, sqrtWidth, h + delt);
            string handledStr = DictionaryMathML.convertToChars("&Sqrt;");
         	DrawOperators.draw(contenu, handledStr, rectangle, style, dir);

            ColorInfo color = DictionaryColors.getColor(style.getColor(), 0);

            if ("rtl".Equals(dir))
            {
                if (isClosed)
                {
                    // The closing stroke's length is resolved against h, so a relative length is
                    // measured from the content height.
                    int closedHeight = (int)LengthUtil.getLength(closedLengthString, h);
                    PathShape path = new PathShape(color);
                    path.moveTo(1, y + 1);
                    path.lineTo(w + 2 * (int)localtick + 2, y + 1);                  // haut
                    path.lineTo(w + 2 * (int)localtick + 2, y + localtick + 1);       // bas-sous le haut
                    path.lineTo(1 +(int)localtick + 1, y + localtick + 1);            // bas
                    path.lineTo(1 +(int)localtick + 1, y + closedHeight);                      // descend en bas de la fin du radical
                    path.lineTo(1, y + closedHeight);
                    path.lineTo(1, y + localtick + 1);
                    path.setWidth(w +(int)localtick);
                    contenu.getShapeList().add(path);
                    contenu.setContenuHeight(y + h + 3 + delt);
                    contenu.setContenuWidth(x + sqrtWidth);
                }
                else
                {
                    PathShape path = new PathShape(color);
                    // The RTL bar runs from X 1 across the content width plus 1.5 ticks, with the
                    // glyph placed to the right of the content at x.
                    path.moveTo(1, y + 1);
                    path.lineTo(w + 1.5 * (int)localtick, y + 1);             // haut
                    path.lineTo(w + 1.5 * (int)localtick, y + localtick + 1);  // bas-sous le haut
                    path.lineTo(1, y + localtick + 1);                       // bas
                    path.setWidth(w +(int)localtick);
                    contenu.getShapeList().add(path);
                    contenu.setContenuHeight(y + h + 3 + delt);
                    contenu.setContenuWidth(x + sqrtWidth);
                }
            }
            else
            {
                if (isClosed)
                {
                    int closedHeight = (int)LengthUtil.getLength(closedLengthString, h);
                    PathShape path = new PathShape(color);
                    // The bar starts a tick's width inside the glyph's right edge so it joins the
                    // glyph's top stroke.
                    path.moveTo(x + (int)(sqrtWidth - localtick), y + 1);
                    path.lineTo(x + sqrtWidth + w + localtick, y + 1);          // haut
                    path.lineTo(x + sqrtWidth + w + localtick, y + closedHeight);    // descend en bas de la fin du radical vers encore en bas
                    path.lineTo(x + sqrtWidth + w, y + closedHeight);                 // descend encore en bas en decalage vers la gauche
                    path.lineTo(x + sqrtWidth + w, y + localtick + 1);                // monte
                    path.lineTo(x + (int)(sqrtWidth - localtick), y + localtick + 1); // decalage vers le gauche
                    path.setWidth(w +(int)localtick - 1);
                    contenu.getShapeList().add(path);
                    // Every variant reserves the content height plus the underline extra plus 3
                    // pixels. The closed LTR width adds the tick and 2 pixels for the end stroke.
                    contenu.setContenuHeight(y + h + 3 + delt);
                    contenu.setContenuWidth(x + sqrtWidth + w + (int)localtick + 2);
                }
                else
                {
                    PathShape path = new PathShape(color);
                    path.moveTo(x + (int)(sqrtWidth - localtick), y + 1);
                    path.lineTo(x + sqrtWidth + w - 1, y + 1);          // haut
                    path.lineTo(x + sqrtWidth + w - 1,y + localtick + 1);      // du haut
                    path.lineTo(x + (int)(sqrtWidth - localtick), y + localtick + 1);  // decalage vers le gauche
                    path.setWidth(w +(int)localtick - 1);
                    contenu.getShapeList().add(path);
                    contenu.setContenuHeight(y + h + 3 + delt);
                    // Example: x 0, sqrtWidth 20, w 100, h 50 gives a bar from (18, 1) to (119,
                    // 3), a height of 63 and a width of 120.
                    contenu.setContenuWidth(x + sqrtWidth + w);
                }
            }

            // The returned point is where the content's top-left should go: just left of the
            // glyph's right edge and below the bar. The example above returns (19, 4).
            QuabeRiaPoint axisPoint = new QuabeRiaPoint(x + sqrtWidth - 1, y + localtick + 2);
            return axisPoint;
        }
    }
}
