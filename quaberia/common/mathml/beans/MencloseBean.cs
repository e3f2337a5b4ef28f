/*
 * Stores four string settings (notation, line thickness, space, rounded), each with a virtual
 * getter and setter that keep and return the value as given, so each stays null until set. The
 * BaseBean given to the constructor goes straight to the RowBean base, which supplies everything
 * else.
 */
using quaberia.common.dict;
using quaberia.common.util;

namespace quaberia.common.mathml.beans
{
	public class MencloseBean : RowBean
	{
		private string notation;
		private string linethickness;
		private string space;
		private string rounded;
		
		public MencloseBean(BaseBean parentBox)
			: base(parentBox)
		{
		}
		
		public virtual string getNotation()
		{
			return notation;
		}
		
		public virtual void  setNotation(string _notation)
		{
			notation = _notation;
		}
		
		public virtual string getLinethickness()
		{
			return linethickness;
		}
		
		public virtual void  setLinethickness(string _linethickness)
		{
			linethickness = _linethickness;
		}
		
		public virtual string getSpace()
		{
			return space;
		}
		
		public virtual void  setSpace(string _space)
		{
			space = _space;
		}
		
		public virtual string getRounded()
		{
			return rounded;
		}
		
		public virtual void  setRounded(string _rounded)
		{
			rounded = _rounded;
		}
	}
}
