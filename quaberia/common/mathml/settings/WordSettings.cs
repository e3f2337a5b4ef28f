/*
 * Holds settings defaults: a script size multiplier of 0.65, a superscript shift of "35%" and a
 * subscript shift of "14%". The shifts are stored as strings rather than numbers. Each getter and
 * setter overrides the MathMLSettings member of the same name and reads or writes only its own
 * field.
 */
namespace quaberia.common.mathml.settings
{
    public class WordSettings : MathMLSettings
    {
        /// <summary>
        /// Each level of script size is scaled by this factor, so 12 becomes 7.8.
        /// </summary>
        private double scriptsizemultiplier = 0.65;
        private string superscriptPostion = "35%";
        private string subscriptPostion = "14%";

        public override string getSuperscriptPostion()
        {
            return superscriptPostion;
        }

        public override void setSuperscriptPostion(string _superscriptPostion)
        {
            superscriptPostion = _superscriptPostion;
        }

        public override double getScriptsizemultiplier()
        {
            return scriptsizemultiplier;
        }

        public override void setScriptsizemultiplier(double _scriptsizemultiplier)
        {
            scriptsizemultiplier = _scriptsizemultiplier;
        }

        public override string getSubscriptPostion()
        {
            return subscriptPostion;
        }

        public override void setSubscriptPostion(string _subscriptPostion)
        {
            subscriptPostion = _subscriptPostion;
        }

    }
}
