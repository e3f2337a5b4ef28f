using System;
using quaberia.implspec;

namespace quaberia.common.mathml.beans
{

    /// <summary>
    /// Bean representing an under-script element.
    ///  
    /// </summary>
	public class UnderBean : MathMLBean
	{

		MathMLBean _base;

		/// <summary>
		/// Sub ScriptBean. </summary>
		
		MathMLBean sub;
        /// <summary>
        /// Alignment. </summary>
        private string align;
        /// <summary>
        /// UnderSpace. </summary>
        private string underSpace;
		/// <summary>
		/// Accentunder. </summary>
		private string accentunder = null;

		
		public UnderBean(BaseBean parentBox):base(parentBox)
		{

		}

		public override void copyParentStyle(MathMLStyle _styleParent)
		{
			// Child 0 is the base and child 1 is the underscript, so at least two children are
			// assumed.
			_base = (MathMLBean) getChildren().get(0);
			sub = (MathMLBean) getChildren().get(1);

			// A non-accent underscript is one script level smaller, while an accent keeps its
			// size. Display is turned off in both cases.
			if (!isAccentunder())
			{
				sub.modifyScriptlevel(1);
			}
			sub.modifyDisplay(false);

			base.copyParentStyle(_styleParent);

		}

		/// <summary>
        /// The <code>getBase</code> method returns the Base of The UnderBean.
        /// </summary>
        /// <returns> The <code>Base</code> for the UnderBean. </returns>
        public virtual MathMLBean getBase()
		{
			// This is null until copyParentStyle has run.
			return _base;
		}
		/// <summary>
        /// <code>getSub</code> method returns the Sub of The UnderBean.
        /// </summary>
        /// <returns> The <code>Sub</code> for the UnderBean. </returns>
		public virtual MathMLBean getSub()
		{
			return sub;
		}

		public virtual Boolean isAccentunder()
		{
			// An explicit accentunder value wins; otherwise the underscript's own accent flag
			// decides.
			if (accentunder != null)
			{
				return QuabeRiaTransform.getBooleanValue(accentunder, false);
			}
			else
			{
				// sub is null before copyParentStyle, so without an explicit value this must run
				// after it.
				return sub.isAccent();
			}
		}


		public virtual void setAccentunder(string _accentunder)
		{
			accentunder = _accentunder;
		}

        /// <returns> Returns the align. </returns>
        public virtual string getAlign()
        {
            return align;
        }

        /// <param name="_align">
        ///            The align to set. </param>
        public virtual void setAlign(string _align)
        {
            align = _align;
        }

		 /// <returns> Returns the underSpace. </returns>
        public virtual string getUnderSpace()
        {
            return underSpace;
        }

        /// <param name="_underSpace">
        ///            The underSpace to set. </param>
        public virtual void setUnderSpace(string _underSpace)
        {
            underSpace = _underSpace;
        }
	}
}
