/*
 * Adjusts a bean's script level and display flag from the style returned by getCurrentDefStyle,
 * then hands on to the parent class's copyParentStyle. The local changes are made before the base
 * call.
 */
using System;
using quaberia.implspec;

namespace quaberia.common.mathml.beans {
	public class StyleBean : RowBean {
		/**
		 * Constructor of StyleBean
		 * @param parentBox
		 */
		public StyleBean (BaseBean parentBox) : base (parentBox) {
		}

		/**
		 * @see quaberia.common.mathml.beans#copyParentStyle
		 */
		public override void copyParentStyle (MathMLStyle _styleParent) {
			// Process about scriptlevel
			if (this.getCurrentDefStyle ().getScriptlevel () != null) {
				String scriptlevel = this.getCurrentDefStyle ().getScriptlevel ();

				if (scriptlevel != null) {
					// A leading "+" or "-" makes the value a relative change: "+2" passes 2 and
					// "-1" passes -1 to modifyScriptlevel.
					if (scriptlevel.JavaIndexOf ("+") == 0) {
						scriptlevel = scriptlevel.JavaSubstring (1, scriptlevel.Length);

						int value = QuabeRiaTransform.getIntegerValue (scriptlevel, 0);
						modifyScriptlevel (value);
						
					} else if (scriptlevel.JavaIndexOf ("-") == 0) {
						scriptlevel = scriptlevel.JavaSubstring (1, scriptlevel.Length);

						int value = QuabeRiaTransform.getIntegerValue (scriptlevel, 0);
						modifyScriptlevel (-value);
					} else {
						// With no sign the value is absolute, so the change passed is its
						// difference from the current level: current level 1 and "3" pass 2.
						modifyScriptlevel (QuabeRiaTransform.getIntegerValue (scriptlevel, 0) - this.getStyle ().getScriptlevel ());
					}
				}
			}

			// Process about displaystyle
			if (this.getCurrentDefStyle ().getDisplaystyle () != null) {
				this.modifyDisplay (QuabeRiaTransform.getBooleanValue (this.getCurrentDefStyle ().getDisplaystyle (), true));
			}

			base.copyParentStyle (_styleParent);
		}
	}
}
