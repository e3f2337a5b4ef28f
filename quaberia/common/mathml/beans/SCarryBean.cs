/*
 * Represents one carry entry as a row bean with three string attributes: location, crossout and
 * carry thickness. Each is kept exactly as set through plain getters and setters, with no parsing
 * or defaults, so all start as null.
 */
using System;

namespace quaberia.common.mathml.beans
{

	/// <summary>
	/// Represents an 'mscarry', which is a new bean.
	/// </summary>
	public class SCarryBean : RowBean
	{
		private  System.String location;
		private  System.String crossout;
		private  System.String carrythickness;

		public SCarryBean(BaseBean parentBox) : base(parentBox)
		{
		}

		public virtual System.String getLocation()
		{
			return location;
		}

		public virtual void  setLocation(System.String _location)
		{
			this.location = _location;
		}

		public virtual System.String getCrossout()
		{
			return crossout;
		}

		public virtual void  setCrossout(System.String _crossout)
		{
			this.crossout = _crossout;
		}

		public virtual System.String getCarrythickness()
		{
			return carrythickness;
		}

		public virtual void  setCarrythickness(System.String _carrythickness)
		{
			this.carrythickness = _carrythickness;
		}
	}
}
