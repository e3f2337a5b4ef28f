/*
 * Defines the subscript node of the MathML bean tree, which keeps its first child as the base and
 * its second as the subscript, plus two string settings read and written through accessors.
 */
namespace quaberia.common.mathml.beans
{
    public class SubBean : MathMLBean
    {
        private MathMLBean _base;

        private MathMLBean sub;

        private string subscriptshift;

        private string subscriptPostion;

        public SubBean(BaseBean parentBox) : base(parentBox)
        {
        }

        public override void copyParentStyle(MathMLStyle _styleParent)
        {
            // Children are read by position, so the base must be child 0 and the subscript child
            // 1. The subscript gets its scriptlevel and display changed before the base-class call
            // copies the parent style down the tree.
            _base = (MathMLBean)getChildren().get(0);
            sub = (MathMLBean)getChildren().get(1);
            sub.modifyScriptlevel(1);
            sub.modifyDisplay(false);
            base.copyParentStyle(_styleParent);
        }

        public virtual MathMLBean getBase()
        {
            return _base;
        }

        public virtual MathMLBean getSub()
        {
            return sub;
        }

        public virtual string getSubscriptshift()
        {
            return subscriptshift;
        }

        public virtual void setSubscriptshift(string _subscriptshift)
        {
            subscriptshift = _subscriptshift;
        }

        public virtual string getSubscriptPostion()
        {
            return subscriptPostion;
        }

        public virtual void setSubscriptPostion(string _subscriptPostion)
        {
            subscriptPostion = _subscriptPostion;
        }
    }
}
