/*
 * Settings subclass whose overrides keep the script size multiplier and the superscript and
 * subscript positions in instance fields, so each instance starts from the defaults below and
 * keeps whatever its setters store.
 */
using quaberia.common.mathml.beans;

namespace quaberia.common.mathml.settings {

    public class OpenOfficeSettings : MathMLSettings {

        /// <summary>
        /// Starting values for every new instance; the positions are strings holding percentages,
        /// not numbers.
        /// </summary>
        private double scriptsizemultiplier = 0.58d;
        private string superscriptPostion = "33%";
        private string subscriptPostion = "33%";

        public override string getSuperscriptPostion() {
            return superscriptPostion;
        }
        public override void setSuperscriptPostion(string _superscriptPostion) {
            superscriptPostion = _superscriptPostion;
        }
        public override double getScriptsizemultiplier() {
            return scriptsizemultiplier;
        }
        public override void setScriptsizemultiplier(double _scriptsizemultiplier) {
            scriptsizemultiplier = _scriptsizemultiplier;
        }
        public override string getSubscriptPostion() {
            return subscriptPostion;
        }
        public override void setSubscriptPostion(string _subscriptPostion) {
            subscriptPostion = _subscriptPostion;
        }

    }
}
