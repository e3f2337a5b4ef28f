/*
 * Renders a glyph as a single image shape. addChildrenToPanel must run first, because it fills the
 * img field that the width, height and baseline steps later read. Lengths are resolved against the
 * style's mathsize. The image is added to the shape list only if it ends up with a positive size.
 * The glyph has no children, so the child sizing and positioning steps do nothing.
 */
using quaberia.common.dict;
using quaberia.common.mathml.beans;
using quaberia.renderer.shapes;
using quaberia.implspec;

namespace quaberia.renderer.panels
{
public class GlyphPanel : Panel
{
    /// <summary>
    /// This image is shared by every layout step below, and it stays empty until addChildrenToPanel
    /// runs.
    /// </summary>
    private ImageShape img = new ImageShape();
    
    public GlyphPanel(MathMLBean _bean, Panel _parent) : base(_bean, _parent){    }
    public override void addChildrenToPanel()
    {
        GlyphBean glyph = (GlyphBean)getBean();
        Contenu contenu = getContenu();

        img.setSrc(glyph.getSrc());
        if (glyph.getValign() != null)
        {
            img.setValign((int)LengthUtil.getLength(glyph.getValign(),glyph.getStyle().getMathsize()));
        }
        if (glyph.getHeight() != null)
        {
            img.setHeight((int)LengthUtil.getLength(glyph.getHeight(), glyph.getStyle().getMathsize()));
        }
        if (glyph.getWidth() != null)
        {
            img.setWidth((int)LengthUtil.getLength(glyph.getWidth(), glyph.getStyle().getMathsize()));
        }
        // If either dimension is not given, the canvas is asked to work out the image dimensions.
        if ((glyph.getHeight() == null) || (glyph.getWidth() == null))
        {
            QuabeRiaCanvas.calculateDimensionForImage(img);
        }
        // A zero or negative width or height keeps the shape out of the list, but the panel's size
        // still comes from img.
        if ((img.getWidth() > 0) && (img.getHeight() > 0))
        {
            contenu.getShapeList().add(img);
        }
    }
    public override void calculateChildrenDimension()
    {
       
    }
    public override void positionChildren(){    }
    public override void calculateWidth()
    {
        Contenu contenu = getContenu();

        contenu.setContenuWidth(img.getWidth());
    }
    public override void calculateHeight()
    {
        Contenu contenu = getContenu();

        contenu.setContenuHeight(img.getHeight());
    }
    public override void calculateBaseline()
    {
        GlyphBean glyph = (GlyphBean)getBean();
        Contenu contenu = getContenu();
        // The baseline is the image height plus valign, resolved relative to that height. With a
        // height of 20 and a valign that resolves to -5, the baseline is 15.
        int base0 = img.getHeight() + (int)LengthUtil.getLength(glyph.getValign(), img.getHeight());
        contenu.setBaseline(base0);
    }
    public override string toString()
    {
        return "";
    }
}
}
