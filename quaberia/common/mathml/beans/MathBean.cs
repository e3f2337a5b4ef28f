using System;
using quaberia.common.util;
using quaberia.common.dict;

namespace quaberia.common.mathml.beans {
	/**
	 * The class of bean which corresponding to math tag.
	 */
	public class MathBean : StyleBean {
		// maxwidth attribute
		private String maxwidth;

		// overflow attribute
		private String overflow;

		/**
		 * constructor
		 * @param _parentBox
		 */
		public MathBean (BaseBean _parentBox):base (_parentBox) {
		}

		/**
		 * Return maxwidth attribute
		 * @return
		 */
		public virtual String getMaxwidth () {
			// Raw length string, converted in MathPanel using mathsize. Null means no width limit.
			return this.maxwidth;
		}

		/**
		 * Override maxwidth
		 * @param _maxwidth
		 */
		public virtual void setMaxwidth (String _maxwidth) {
			this.maxwidth = _maxwidth;
		}

		/**
		 * Return overflow attribute
		 * @return
		 */
		public virtual String getOverflow () {
			// MathPanel acts on "truncate" and "scale" only when maxwidth is set. Any other value,
			// including null, leads to line breaking.
			return this.overflow;
		}

		/**
		 * Override overflow
		 * @param _overflow
		 */
		public virtual void setOverflow (String _overflow) {
			this.overflow = _overflow;
		}
	}
}
