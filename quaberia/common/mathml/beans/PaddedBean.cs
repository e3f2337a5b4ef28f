/*
 * Adds five size and offset attributes to a row container and keeps them as raw strings, with no
 * parsing or validation here. All row behaviour comes from RowBean.
 */
using System;

namespace quaberia.common.mathml.beans
{
	
	public class PaddedBean:RowBean
	{
		public virtual System.String getWidth()
		{
			return width;
		}
		public virtual void setWidth(System.String _width)
		{
			width = _width;
		}
		public virtual System.String getLspace()
		{
			return lspace;
		}
		public virtual void setLspace(System.String _lspace)
		{
			lspace = _lspace;
		}
		public virtual System.String getHeight()
		{
			return height;
		}
		public virtual void setHeight(System.String _height)
		{
			height = _height;
		}
		public virtual System.String getDepth()
		{
			return depth;
		}
		public virtual void setDepth(System.String _depth)
		{
			depth = _depth;
		}
		public virtual System.String getVoffset()
		{
			return voffset;
		}
		public virtual void setVoffset(System.String _voffset)
		{
			voffset = _voffset;
		}
		/// <summary>
		/// Each value is null until its setter runs, and null means the attribute was never given.
		/// </summary>
		private System.String width;
		private System.String lspace;
		private System.String height;
		private System.String depth;
		private System.String voffset;
		public PaddedBean(BaseBean parentBox):base(parentBox)
		{
		}
	}
}
