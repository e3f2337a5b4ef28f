/*
 * A MathMLSettings variant whose superscript and subscript positions start as the percentage
 * strings "25%" and "14%" and are read and replaced through overridden accessors;
 * MathMLFormula.setLatexSettings installs it.
 */
using System;
using quaberia.common;
using quaberia.common.dict;
using java.util;

namespace quaberia.common.mathml.settings
{
	public class LatexSettings : MathMLSettings {
		public override string getSuperscriptPostion() {
        return superscriptPostion;
		}
		
		public override void setSuperscriptPostion(String _superscriptPostion) {
			superscriptPostion = _superscriptPostion;
		}

		public override String getSubscriptPostion() {
			return subscriptPostion;
		}

		public override void setSubscriptPostion(String _subscriptPostion) {
			subscriptPostion = _subscriptPostion;
		}
		
        private String superscriptPostion = "25%";
		private String subscriptPostion = "14%";
	}
}
