/*
 * Holds one MathML element that has a base with both a subscript and a superscript. The three
 * parts are read from the first, second and third children, in that order. The script shift and
 * position attributes are stored as unparsed strings.
 */
using System;

namespace quaberia.common.mathml.beans 
{
	public class SubSupBean : MathMLBean {
		public SubSupBean(BaseBean parentBox) :
			base(parentBox) {
				
		}
		// mathml

		private MathMLBean _base;

		private MathMLBean sub;

		private MathMLBean exp;

		private String superscriptshift;

		private String subscriptshift;

		private String superscriptPostion;

		private String subscriptPostion;

		/// <summary>
		/// Must run after all three children are attached, because it reads children 0 to 2. Both
		/// scripts get display turned off before the inherited style copy runs. Their script level
		/// is raised by one, except that an accent superscript keeps its own script level.
		/// </summary>
		public override void copyParentStyle(MathMLStyle _styleParent) {
			_base = (MathMLBean) getChildren().get(0);
			sub = (MathMLBean) getChildren().get(1);
			exp = (MathMLBean) getChildren().get(2);
			sub.modifyScriptlevel(1);
			sub.modifyDisplay(false);
			if (!exp.isAccent()) {
				exp.modifyScriptlevel(1);
			}
			exp.modifyDisplay(false);
			base.copyParentStyle(_styleParent);
		}
		

		public virtual MathMLBean getBase() {
			return _base;
		}

		public virtual MathMLBean getSub() {
			return sub;
		}

		public virtual MathMLBean getExp() {
			return exp;
		}

		public virtual String getSuperscriptshift() {
			return superscriptshift;
		}

		public virtual void setSuperscriptshift(String _superscriptshift) {
			superscriptshift = _superscriptshift;
		}

		public virtual String getSubscriptshift() {
			return subscriptshift;
		}

		public virtual void setSubscriptshift(String _subscriptshift) {
			subscriptshift = _subscriptshift;
		}

		public virtual String getSuperscriptPostion() {
			return superscriptPostion;
		}

		public virtual void setSuperscriptPostion(String _superscriptPostion) {
			superscriptPostion = _superscriptPostion;
		}

		
		public virtual String getSubscriptPostion() {
			return subscriptPostion;
		}

		public virtual void setSubscriptPostion(String _subscriptPostion) {
			subscriptPostion = _subscriptPostion;
		}
	}
}
