/*
 * Holds the attributes of a glyph element as raw strings on a MathMLBean node: source, width,
 * height, vertical alignment and alternative text. Each has a plain get and set pair, with no
 * validation, parsing or unit conversion. Its children play no part in its state.
 */
using System;

/// <summary> 
/// <mglyph src="4.jpg" width="500" height="500"/>*/
/// </summary>
namespace quaberia.common.mathml.beans
{
    /// <summary>Glyph box</summary>
    public class GlyphBean : MathMLBean
    {
        virtual public System.String getSrc()
        {
            return src;
        }
        virtual public void setSrc(System.String _src)
        {
            this.src = _src;
        }
        virtual public System.String getWidth()
        {
            return width;
        }
        virtual public void setWidth(System.String _width)
        {
            this.width = _width;
        }
        virtual public System.String getHeight()
        {
            return height;
        }
        virtual public void setHeight(System.String _height)
        {
            this.height = _height;
        }
        virtual public System.String getValign()
        {
            return valign;
        }
        virtual public void setValign(System.String _valign)
        {
            this.valign = _valign;
        }
        virtual public System.String getAlt()
        {
            return alt;
        }
        virtual public void setAlt(System.String _alt)
        {
            this.alt = _alt;
        }

        /// <summary> Src</summary>
        private System.String src;

        /// <summary> Width</summary>
        private System.String width;

        /// <summary> Height</summary>
        private System.String height;

        /// <summary> Valign</summary>
        private System.String valign;

        /// <summary> Alt</summary>
        private System.String alt;

        //Constructor
        public GlyphBean(BaseBean parentBox)
            : base(parentBox)
        {
        }


        /// <summary>
        /// Only forwards to the base implementation. This bean has no child-derived fields to fill
        /// before inheriting its parent's style.
        /// </summary>
        public override void copyParentStyle(MathMLStyle _styleParent)
        {
            base.copyParentStyle(_styleParent);
        }
    }
}
