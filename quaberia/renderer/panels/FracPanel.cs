/*
 * Lays out a MathML fraction panel from its two child panels, the numerator and the denominator,
 * and records the drawn bar as a LineShape in the panel's content. positionChildren clears the old
 * shapes and reads the thickness, alignment and bevelled flag from the fraction bean. It then
 * takes one of two paths: stacked, with the numerator above a horizontal bar and the denominator
 * below it, or bevelled, with the two side by side around a slanted bar. Either path sets the
 * content size and axis and leaves the baseline unset; the superscript line is also left unset.
 */
using System;
using System.Windows.Forms;

using quaberia.common.mathml.beans;
using quaberia.common.mathml;

using quaberia.common.dict;
using quaberia.common;
using quaberia.renderer.shapes;

namespace quaberia.renderer.panels
{
    /// <summary>
    /// Panel for a fraction element; its content must already hold the numerator at child index 0
    /// and the denominator at index 1.
    /// </summary>
    public class FracPanel : Panel
    {
        //constructeur

        public FracPanel(MathMLBean _bean, Panel _parent)
            : base(_bean, _parent)
        {
        }

        //méthodes

        public override void positionChildren()
        {
            // Shapes are rebuilt on every layout, so the list is cleared first to keep repeated
            // calls from stacking duplicate bars.
            Contenu cont = this.getContenu();
            //on reinitialise la liste des objets graphique
            cont.getShapeList().clear();

            quaberia.common.mathml.beans.FracBean bean = (quaberia.common.mathml.beans.FracBean)this.getBean();
            //epaisseur de la barre de fraction
            string linethickness = bean.getLinethickness();
            int fraclinethickness = (int)LengthUtil.getLineThickness(linethickness, bean.getStyle().getMathsize());

            //position du numerateur et du denominateur par rapport à la barre
            int numdenomspace;
            int numbardenomspace;
            string numalign;
            string denomalign;
            // Fails if fewer than two child panels are present.
            Panel numerateur = (Panel)cont.getPanelChildren().get(0);
            Panel denominateur = (Panel)cont.getPanelChildren().get(1);
            int decalx;

            // An explicit "0" thickness forces no bar, whatever the length conversion returned.
            if ("0".Equals(linethickness))
            {
                fraclinethickness = 0;
            }

            numdenomspace = (int)LengthUtil.getLength(bean.getLineCapMargin(), bean.getStyle().getMathsize());
            numbardenomspace = (int)LengthUtil.getLength(bean.getSpace(), bean.getStyle().getMathsize());

            numdenomspace = 1;
            numbardenomspace = 1;

            numalign = bean.getNumalign();
            denomalign = bean.getDenomalign();



            // Stacked layout: numerator, then gap, bar and gap, then denominator.
            if (!bean.isBevelled())
            {
                //positionnement vertical du numerateur
                this.setInsideMarginRight(2);
                cont.putChildOnY(numerateur, 0);

                //positionnement vertical du denominateur
                denominateur.setY(numerateur.getY() + numerateur.getHeight() + 2 * numbardenomspace + fraclinethickness);

                //positionnement horizontal du numerateur et du denominateur

                //calcul de la longueur de la barre de fraction
                int fracWidth = numerateur.getWidth();
                // The bar spans the wider child, e.g. numerator 30 and denominator 50 give 50.
                if (denominateur.getWidth() > fracWidth)
                {
                    fracWidth = denominateur.getWidth();
                }

                // Empty or missing alignment falls back to center, and any value other than left
                // or right is also treated as center.
                if (numalign == null || numalign.Length == 0)
                {
                    numalign = "center";
                }
                numalign = numalign.ToLower();
                if (denomalign == null || denomalign.Length == 0)
                {
                    denomalign = "center";
                }
                denomalign = denomalign.ToLower();

                if ("left".Equals(numalign))
                {
                    numerateur.setX(0);
                }
                else if ("right".Equals(numalign))
                {
                    numerateur.setX(fracWidth - numerateur.getWidth());
                }
                else //center
                {
                    // Integer centering, e.g. (50 - 30) / 2 = 10.
                    numerateur.setX((fracWidth - numerateur.getWidth()) / 2);
                }
                if ("left".Equals(denomalign))
                {
                    denominateur.setX(0);
                }
                else if ("right".Equals(denomalign))
                {
                    denominateur.setX(fracWidth - denominateur.getWidth());
                }
                else //center
                {
                    denominateur.setX((fracWidth - denominateur.getWidth()) / 2);
                }

                // Both children shift right by numdenomspace + 1 so the bar overhangs them on each
                // side; with the 10 above and a spacing of 1 the numerator ends at x = 12. The
                // width grows by twice that, so 50 becomes 54.
                numerateur.setX(numerateur.getX() + numdenomspace+1);
                denominateur.setX(denominateur.getX() + numdenomspace+1);
                cont.setContenuWidth(fracWidth + 2 * (numdenomspace+1));


                //calcul de l'AXIS et de la BASELINE pour la formule
                cont.setContenuHeight(denominateur.getY() + denominateur.getHeight());

                // The axis lies at the middle of the bar, e.g. numerator height 20, gap 1,
                // thickness 2 gives 20 + 1 + 1 = 22.
                cont.setAxis(numerateur.getY() + numerateur.getHeight() + numbardenomspace + fraclinethickness / 2);
                // The baseline is left unset for fractions, matching the empty calculateBaseline
                // override.
                cont.setBaseline(RendererManager.NOT_SET_VALUE); //special case

                //construction de la Shape pour la barre de fraction
                if (fraclinethickness > 0)
                {
                    LineShape fraction = new LineShape();

                    fraction.setLinethickness(fraclinethickness);
                    // Integer half of the thickness, so thickness 3 gives an offset of 1 and
                    // thickness 1 gives 0.
                    int fraclinethicknesscorrection = fraclinethickness / 2;
                    int plus1 = 0;

                    // A one-pixel bar ends one pixel earlier, e.g. width 54 runs from x = 1 to 52
                    // instead of 53.
                    if (fraclinethickness == 1)
                    {
                        plus1 = 1;
                    }

                    fraction.setBorderColor(DictionaryColors.getColor(bean.getStyle().getColor(), 0));

                    fraction.setX(1);
                    fraction.setY(numerateur.getY() + numerateur.getHeight() + numbardenomspace + fraclinethicknesscorrection);
                    fraction.setEndX(cont.getContenuWidth()-1 -plus1);
                    fraction.setEndY(numerateur.getY() + numerateur.getHeight() + numbardenomspace + fraclinethicknesscorrection);

                    fraction.setAntialias(false);

                    cont.getShapeList().add(fraction);
                }
            }
            else
            {
                //cas des fractions "bevellées"
                //ajout d'épaisseur pour laisser de l'éspace à la crosse
                fraclinethickness = (int)(fraclinethickness * 1.15);
                // Bevelled layout: children are first placed by the base panel, centered
                // vertically and set on a baseline at half the content height.
                base.positionChildren();
                calculateHeight();
                cont.centerAllChildrenOnY();
                calculateHeight();
                cont.moveChildrenOnBaseline(cont.getContenuHeight() / 2);
                // The offset is a quarter of the height, e.g. height 40 gives 10, so the numerator
                // rises 10 and the denominator drops 10; deltax is half of that, 5.
                decalx = (int)(cont.getContenuHeight() * 0.25);
                int deltax = (int)(decalx * 0.5);
                numerateur.setY(numerateur.getY() - decalx);
                denominateur.setY(denominateur.getY() + decalx);
                // After the opposite shifts, the vertical positions are brought back so the
                // content starts at zero.
                cont.returnYToZero();
                // In right-to-left direction the numerator goes after the denominator; otherwise
                // the denominator follows the numerator, separated by room for the slanted bar.
                if ("rtl".Equals(this.getDir()))
                {
                    numerateur.setX(denominateur.getX() + denominateur.getWidth() + deltax + 2 * numbardenomspace + fraclinethickness);
                }
                else
                {
                    denominateur.setX(numerateur.getX() + numerateur.getWidth() + deltax + 2 * numbardenomspace + fraclinethickness);
                }
            
                //on recherche le plus haut des 2 fils
                int fracupy = numerateur.getY();
                if (denominateur.getY() < fracupy)
                {
                    fracupy = denominateur.getY();
                }
            
                //on recherche le plus bas des 2 fils
                int fracdowny = denominateur.getY() + denominateur.getHeight();
                if (numerateur.getY() + numerateur.getHeight() > fracdowny)
                {
                    fracdowny = numerateur.getY() + numerateur.getHeight();
                }

                //construction de la Shape pour la barre de fraction
                if (fraclinethickness > 0)
                {
                    LineShape fraction = new LineShape();
                    fraction.setLinethickness(fraclinethickness);
                    fraction.setBorderColor(DictionaryColors.getColor(bean.getStyle().getColor(), 0));

                    // In right-to-left the bar falls from top left to bottom right; otherwise it
                    // rises from bottom left to top right. The ends are pulled in by half the
                    // thickness so the line stays inside the children's vertical span.
                    if ("rtl".Equals(getDir()))
                    {
                        fraction.setX(denominateur.getX() + denominateur.getWidth() + numbardenomspace - deltax / 2);
                        fraction.setY(fracupy + fraclinethickness / 2);
                        fraction.setEndX(denominateur.getX() + denominateur.getWidth() + numbardenomspace + fraclinethickness + 3 * deltax / 2);
                        fraction.setEndY(fracdowny - fraclinethickness / 2);
                    }
                    else
                    {
                        fraction.setX(numerateur.getX() + numerateur.getWidth() + numbardenomspace - deltax / 2);
                        fraction.setY(fracdowny - fraclinethickness / 2);
                        fraction.setEndX(numerateur.getX() + numerateur.getWidth() + numbardenomspace + fraclinethickness + 3 * deltax / 2);
                        fraction.setEndY(fracupy + fraclinethickness / 2);
                    }
                    cont.getShapeList().add(fraction);
                }

                // Size is recomputed to include the repositioned children, and the axis is put at
                // half the resulting height.
                calculateWidth();
                calculateHeight();

                cont.setAxis(cont.getContenuHeight() / 2);
                cont.setBaseline(RendererManager.NOT_SET_VALUE);
            }
        }


        /// <summary>
        /// Empty override: the fraction's axis is set in positionChildren instead.
        /// </summary>
        public override void calculateAxisLine()
        {
            //not applicable for a fraction
        }

        /// <summary>
        /// Empty override: the baseline is set to the unset value in positionChildren instead.
        /// </summary>
        public override void calculateBaseline()
        {
            //not applicable for a fraction
        }


        /// <summary>
        /// Fractions carry no superscript line, so it is marked unset.
        /// </summary>
        public override void calculateSuperscriptLine()
        {
            Contenu cont = this.getContenu();
            cont.setSuperscriptline(RendererManager.NOT_SET_VALUE);
        }


    }
}
