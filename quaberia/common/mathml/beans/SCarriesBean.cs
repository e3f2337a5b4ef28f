/*
 * Represents a row of carry entries whose children are rendered at a scaled size. Location,
 * crossout, script size multiplier and carry thickness are kept as raw strings with plain
 * accessors. Only the script size multiplier is read here, during style copying.
 */
using System;
using dict = quaberia.common.dict;

namespace quaberia.common.mathml.beans
{

	/// <summary>
	/// Represents an 'mscarries', which is a new bean.
	/// </summary>
	public class SCarriesBean : SRowBean
	{
		private System.String location;
		private System.String crossout;
		private System.String scriptsizemultiplier;
		private System.String carrythickness;

		public SCarriesBean(BaseBean parentBox) : base(parentBox)
		{
		}

		/// <summary>
		/// Multiplies the mathsize of a style copy by the multiplier read through
		/// LengthUtil.getLength against 1.0 and passes that copy on. For example, if the multiplier
		/// reads as 0.7, a mathsize of 20 becomes 14 for this row.
		/// </summary>
		public override void copyParentStyle(MathMLStyle _styleParent)
		{
			MathMLStyle styleCopy = _styleParent.getCopy();
			double lMs = dict.LengthUtil.getLength(scriptsizemultiplier, 1.0);
			styleCopy.setMathsize(lMs * styleCopy.getMathsize());
			base.copyParentStyle(styleCopy);
		}

		/// <summary>
		/// Appends the child and sets this bean as its parent. The list is created on first use, so
		/// a row with no children keeps a null list.
		/// </summary>
		public override void addChild(BaseBean newBox)
		{
			if (getChildren() == null)
			{
				setChildren(new java.util.ArrayList());
			}
			newBox.setParentBean(this);
			getChildren().add(newBox);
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

		public virtual System.String getScriptsizemultiplier()
		{
			return scriptsizemultiplier;
		}

		public virtual void  setScriptsizemultiplier(System.String _scriptsizemultiplier)
		{
			this.scriptsizemultiplier = _scriptsizemultiplier;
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
