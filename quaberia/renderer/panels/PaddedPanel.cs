/*
 * Applies mpadded-style size and position overrides after the row content has been measured.
 * endCalculateDimension lets each attribute present on the bean replace or adjust the content's
 * width, height or depth. It then resizes the content box and shifts its children. calculateValue
 * handles a leading + or -, and getValue picks the reference value that LengthUtil scales against.
 */
using System;
using quaberia.common.mathml.beans;
using quaberia.common;
using java.util;
using quaberia.renderer.shapes;
using quaberia.common.dict;
using quaberia.common.util;

namespace quaberia.renderer.panels
{
    public class PaddedPanel : RowPanel {

        private PaddedBean paddedBean;

        public PaddedPanel(MathMLBean _bean, Panel _parent):base(_bean, _parent) {
           paddedBean = (PaddedBean)getBean();   
        }
        
        public override void endCalculateDimension() {
            Contenu contenu = getContenu();

            int totalWidth = contenu.getContenuWidth();
		    int totalBaseline = contenu.getBaseline();
		    // These three totals stay fixed and serve as the reference for every attribute, even
		    // after the width is changed below.
		    int totalDepth = contenu.getContenuHeight() - contenu.getBaseline();

		    int width = totalWidth;
		    int baseline = totalBaseline;
		    int depth = totalDepth;
		    int lSpace = 0;
		    int vOffset = 0;

		    if (paddedBean.getWidth() != null){
			    width = calculateValue(paddedBean.getWidth(), totalBaseline, totalWidth, totalDepth, totalWidth, false);
			    contenu.setContenuWidth(width);
		    }

		    if (paddedBean.getHeight() != null){
		    	baseline = calculateValue(paddedBean.getHeight(), totalBaseline, totalWidth, totalDepth, totalBaseline, false);
		    }
		    if (paddedBean.getDepth() != null){
			    depth = calculateValue(paddedBean.getDepth(), totalBaseline, totalWidth, totalDepth, totalDepth, false);
		    }

		    if (paddedBean.getLspace() != null){
		    	lSpace = calculateValue(paddedBean.getLspace(), totalBaseline, totalWidth, totalDepth, 0, true);
		    }

		    if (paddedBean.getVoffset() != null){
		    	vOffset = calculateValue(paddedBean.getVoffset(), totalBaseline, totalWidth, totalDepth, 0, true);
		    }

      
		    contenu.setContenuHeight(baseline + depth );
		    // The old baseline is read before setBaseline. With old baseline 10, new baseline 14
		    // and voffset 3, the children shift by +1 on Y, so their baseline ends up at 11, which
		    // is 14 minus the offset.
		    contenu.moveChildrenOnY( baseline - contenu.getBaseline() - vOffset );
		    contenu.setBaseline( baseline );

		    contenu.moveChildrenOnX( lSpace );
	    }

	    /// <summary>
	    /// A leading + or - adjusts defValue by the parsed amount; anything else replaces it. For
	    /// example, a height of "-" plus an amount parsing to 20, against baseline 15, gives -5,
	    /// which is clamped to 0. lspace and voffset keep negative results.
	    /// </summary>
	    private int calculateValue(String value, int h, int w, int d, int defValue, bool acceptNegativeValues){
	    	//Verify +/-
		    if (value.Length == 0) return defValue;

		    if (value[0] == '+'){
			    return defValue + getValue(value.JavaSubstring(1, value.Length), h, w, d, defValue);
		    }
		    else if (value[0] == '-'){
		    	int newDefValue = defValue - getValue(value.JavaSubstring(1, value.Length), h, w, d, defValue);
		    	if (acceptNegativeValues) return newDefValue;
		    	if (newDefValue < 0) return 0;
		    	return newDefValue;
		    }
		
		    //Verify defvalue
		    int result = getValue(value, h, w, d, defValue);
		    if (acceptNegativeValues) return result;
		    if (result < 0) return 0;
		
		    return result;
	    }

        private int getValue(String value, int h, int w, int d, int defValue){
		    //If the attribute is relative then the old baseline value is the default value
		    if (value.JavaIndexOf("width") > 0){
			    defValue = w;
			    value = value.JavaSubstring(0, value.JavaIndexOf("width"));
		    }
		    else if (value.JavaIndexOf("height") > 0){
			    defValue = h;
			    value = value.JavaSubstring(0, value.JavaIndexOf("height"));
		    } 
		    else if (value.JavaIndexOf("depth") > 0){
			    defValue = d;
			    value = value.JavaSubstring(0, value.JavaIndexOf("depth"));
		    } 
		    else if (value.JavaIndexOf("em") > 0){
	            defValue = (int) paddedBean.getStyle().getMathsize();
		    } 
		    else if (value.JavaIndexOf("ex") > 0){
                defValue = (int)paddedBean.getStyle().getMathsize();
		    } 
		
		    value = StringUtil.trim(value);
		    if (value.Length == 0 ){
			    value = "100%";
		    }
		    return (int)LengthUtil.getLength(value, defValue);
	    }
    }
}
