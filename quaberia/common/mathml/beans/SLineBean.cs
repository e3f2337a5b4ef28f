/*
 * A MathML bean that stores line attributes: the left and right overhang, the line thickness and
 * the position as raw strings, plus an integer length that starts at 0. Nothing here parses or
 * checks these values, and copyParentStyle only passes the style on to the base class, so each
 * value stays as it was set.
 */
using quaberia.common.mathml;

namespace quaberia.common.mathml.beans
{
	public class SLineBean:MathMLBean
	{
		private string leftoverhang;
		private string rightoverhang;
		private string mslinethickness;
		private string position;
		private int lineLength = 0;
        public SLineBean(BaseBean parentBox)
            : base(parentBox)
        {
        }
		
		public override void copyParentStyle(MathMLStyle _styleParent)
		{
			base.copyParentStyle(_styleParent);
		}
		
		public virtual int getLength()
		{
			return lineLength;
		}
		
		public virtual void setLength(int _length)
		{
			this.lineLength = _length;
		}
		
		public virtual string getLeftoverhang()
		{
			return leftoverhang;
		}
		
		public virtual void setLeftoverhang(string _leftoverhang)
		{
			this.leftoverhang = _leftoverhang;
		}
		
		public virtual string getRightoverhang()
		{
			return rightoverhang;
		}
		
		public virtual void setRightoverhang(string _rightoverhang)
		{
			this.rightoverhang = _rightoverhang;
		}
		
		public virtual string getMslinethickness()
		{
			return mslinethickness;
		}
		
		public virtual void setMslinethickness(string _mslinethickness)
		{
			this.mslinethickness = _mslinethickness;
		}
		
		public virtual string getPosition()
		{
			return position;
		}
		
		public virtual void setPosition(string _position)
		{
			this.position = _position;
		}
	}
}
