/*
 * Turns a MathML string into a drawable canvas, using one style object and one settings object for
 * every render. drawFormula builds a bean tree from the markup with the current settings and
 * style, loads the fonts and glyphs that tree needs, builds a panel tree, sizes it and wraps it in
 * a canvas. Each set...Settings method swaps in another settings object and reapplies its defaults
 * to the same style instance.
 */
using quaberia.implspec;
using quaberia.renderer.panels;
using quaberia.renderer;
using System;
using quaberia.common.mathml.beans;
using quaberia.common;

namespace quaberia.components
{
    public class MathMLFormula
    {
        private MathMLStyle style = new MathMLStyle();
        private MathMLSettings settings = new MathMLSettings();

        public MathMLFormula()
        {
            style.setDefaultValues(settings);
        }
       
        public QuabeRiaCanvas drawFormula(String mathml) {
            MathMLBean bean = (MathMLBean) CreateBeansFromMathML.createBeanStructureStyle(mathml, settings, style);
            // Must come before the panel tree is built, because it loads font files and attaches a
            // TextShape to each text bean.
            RessourceManager.loadRessourcesFor(bean);
            Panel panel = RendererManager.generatePanelStructure(bean, null);
            panel.calculateDimension();
            QuabeRiaCanvas canvas = new QuabeRiaCanvas(panel);
            return canvas;
        }

        public MathMLStyle getStyle(){return style;}

        public MathMLSettings getSettings(){return settings;}

        public void setLatexSettings(){
    	    settings = new quaberia.common.mathml.settings.LatexSettings();
    	    style.setDefaultValues(settings);
        }

        public void setMathMLSettings(){
    	    settings = new MathMLSettings();
    	    style.setDefaultValues(settings);
        }

        public void setWordSettings(){
    	    settings = new quaberia.common.mathml.settings.WordSettings();
    	    style.setDefaultValues(settings);
        }

        public void setAdobeSettings(){
    	    settings = new quaberia.common.mathml.settings.AdobeSettings();
    	    style.setDefaultValues(settings);
        }

        public void setOpenOfficeSettings(){
    	    settings = new quaberia.common.mathml.settings.OpenOfficeSettings();
    	    style.setDefaultValues(settings);
        }
    }
}
