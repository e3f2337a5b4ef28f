/*
 * A string token bean that, when it takes its parent style, wraps its content between a left and a
 * right quote text bean. A quote left unset defaults to a double quote character. The left quote
 * is inserted as the first child and the right one is appended last, and only then does the base
 * style copy run.
 */
using quaberia.common.mathml;

namespace quaberia.common.mathml.beans
{
    public class SBean : TokenBean
    {
        private string lquote;
        private string rquote;

        public SBean(BaseBean parentBox)
            : base(parentBox)
        {
        }

        public override void copyParentStyle(MathMLStyle _styleParent)
        {
            if (lquote == null)
            {
                lquote = "\"";
            }
            if (rquote == null)
            {
                rquote = "\"";
            }

            TextBean tb1 = CreateBeansFromMathML.getTextBean(this, getLquote());
            addIndexChild(tb1, 0); // index = 0

            TextBean tb2 = CreateBeansFromMathML.getTextBean(this, getRquote());
            addChild(tb2);

            base.copyParentStyle(_styleParent);
        }

        public virtual string getLquote()
        {
            return lquote;
        }

        public virtual void setLquote(string _lquote)
        {
            lquote = _lquote;
        }

        public virtual string getRquote()
        {
            return rquote;
        }

        public virtual void setRquote(string _rquote)
        {
            rquote = _rquote;
        }
    }
}
