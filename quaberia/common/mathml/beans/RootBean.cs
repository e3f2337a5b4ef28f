using System;
using quaberia.implspec;

/// <summary> 
/// <math>
/// <mroot>
/// <mrow><mi mathcolor="currentColor">4</mi></mrow>
/// <mstyle scriptlevel="1"><mrow><mo stretchy="false">[</mo>
/// <mn mathcolor="currentColor">3</mn>
/// <mo stretchy="false">]</mo></mrow></mstyle>
/// </mroot>
/// </math> 
/// </summary>
namespace quaberia.common.mathml.beans
{
    /// <summary>Root box</summary>
    public class RootBean : MathMLBean
    {
        virtual public BaseBean getBase()
        {
            return _base;
        }
        virtual public BaseBean getIndex()
        {
            return index;
        }
        virtual public bool isClosed()
        {
            return closed;
        }
        virtual public void setClosed(bool _closed)
        {
            this.closed = _closed;
        }
        /// <summary>
        /// closedLength is kept as raw text, and nothing here parses it.
        /// </summary>
        virtual public System.String getClosedLength()
        {
            return closedLength;
        }
        virtual public void setClosedLength(System.String _closedLength)
        {
            this.closedLength = _closedLength;
        }

        /// <summary> Base</summary>
        private MathMLBean _base;

        /// <summary> Index</summary>
        private MathMLBean index;

        /// <summary> Closed</summary>
        private bool closed = false;

        /// <summary> ClosedLength</summary>
        private System.String closedLength;
        //Constructor
        public RootBean(BaseBean parentBox) : base(parentBox)
        {
        }

        /// <summary> copy the parent style (in CSS style, MathML style)</summary>
        public override void copyParentStyle(MathMLStyle _styleParent)
        {
            // Expects at least two children: child 0 is the base and child 1 the index. The index
            // is shifted two script levels and taken out of display mode before the inherited
            // style is applied through base.copyParentStyle.
            _base = (MathMLBean)getChildren().get(0);
            index = (MathMLBean)getChildren().get(1);
            index.modifyScriptlevel(2);
            index.modifyDisplay(false);
            base.copyParentStyle(_styleParent);
        }
    }
}
