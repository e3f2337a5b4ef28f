/*
 * Root element bean that reuses RowBean's line splitting for its content and adds a closed flag,
 * false until set, and a closedLength string.
 */
namespace quaberia.common.mathml.beans
{
    public class SqrtBean : RowBean
    {
        private string closedLength;
        private bool closed = false;

        public SqrtBean(BaseBean parentBox) : base(parentBox) {
        }

        public virtual bool isClosed()
        {
            return closed;
        }
        public virtual void setClosed(bool _closed)
        {
            closed = _closed;
        }

        public virtual string getClosedLength()
        {
            return closedLength;
        }
        public virtual void setClosedLength(string _closedLength)
        {
            closedLength = _closedLength;
        }
    }
}
