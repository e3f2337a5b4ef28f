/*
 * Defines the superscript node of the MathML bean tree, which keeps its first child as the base
 * and its second as the exponent, plus two string settings read and written through accessors.
 */
namespace quaberia.common.mathml.beans
{
    public class SupBean : MathMLBean
    {
        private MathMLBean _base;

        private MathMLBean exp;

        private string superscriptshift;

        private string superscriptPostion;

        public SupBean(BaseBean parentBox) : base(parentBox)
        {
        }

        public override void copyParentStyle(MathMLStyle _styleParent)
        {
            // The base is taken as child 0 and the exponent as child 1. An accent exponent keeps
            // its scriptlevel, and other exponents get modifyScriptlevel(1). Every exponent has
            // display turned off, and both changes come before the base-class call copies the
            // parent style down.
            _base = (MathMLBean)getChildren().get(0);
            exp = (MathMLBean)getChildren().get(1);
            if (!exp.isAccent())
            {
                exp.modifyScriptlevel(1);
            }
            exp.modifyDisplay(false);
            base.copyParentStyle(_styleParent);
        }

        public virtual MathMLBean getBase()
        {
            return _base;
        }

        public virtual MathMLBean getExp()
        {
            return exp;
        }

        public virtual string getSuperscriptshift()
        {
            return superscriptshift;
        }

        public virtual void setSuperscriptshift(string _superscriptshift)
        {
            superscriptshift = _superscriptshift;
        }

        public virtual string getSuperscriptPostion()
        {
            return superscriptPostion;
        }

        public virtual void setSuperscriptPostion(string _superscriptPostion)
        {
            superscriptPostion = _superscriptPostion;
        }
    }
}
