/*
 * Panel for a carry bean. It copies the bean's location, crossout and carrythickness strings once
 * at construction and exposes them read-only, adding no sizing or drawing of its own.
 */
using System;
using quaberia.common.dict;
using quaberia.common.mathml.beans;
using quaberia.implspec;
using quaberia.renderer.fontutil;
using quaberia.renderer.shapes;

namespace quaberia.renderer.panels
{
    public class SCarryPanel : Panel
    {
        private SCarryBean sCarryBean = null;
        private String location = null;
        private String crossout = null;
        private String carrythickness = null;

        public SCarryPanel(MathMLBean _bean, Panel _parent):base(_bean, _parent)
        {
            // The cast requires the bean to be an SCarryBean, and later changes to the bean do not
            // reach these cached fields.
            sCarryBean = (SCarryBean)getBean();

            location = sCarryBean.getLocation();
            crossout = sCarryBean.getCrossout();
            carrythickness = sCarryBean.getCarrythickness();
        }
        
        public virtual String getLocation()
        {
            return location;
        }
        
        public virtual String getCrossout()
        {
            return crossout;
        }
        
        public virtual String getCarrythickness()
        {
            return carrythickness;
        }
    }
}
