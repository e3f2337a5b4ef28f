namespace quaberia.common.mathml.settings {


	using MathMLSettings = quaberia.common.MathMLSettings;

	/// <summary>
	/// Adobe specific attributes for mathml page
	/// 
	/// </summary>
	public class AdobeSettings : MathMLSettings {

		/// <summary>
		/// These new fields hide the base fields rather than changing them. The overrides below
		/// make the base class's virtual accessors read and write 0.583 and 33% here. Direct field
		/// reads in MathMLSettings still see 0.7071 and 50%.
		/// </summary>
		protected internal new double scriptsizemultiplier = 0.583;
	    protected internal new string superscriptPostion = "33%";
		protected internal new string subscriptPostion = "33%";

		/// <summary>
		/// Gets the superscriptPostion </summary>
		public override string getSuperscriptPostion() {
			return this.superscriptPostion;
		}

		/// <summary>
		/// Sets the superscriptPostion </summary>
		public override void setSuperscriptPostion(string _superscriptPostion) {
			this.superscriptPostion = _superscriptPostion;
		}

		/// <summary>
		/// Gets the scriptsizemultiplier </summary>
		public override double getScriptsizemultiplier() {
			return this.scriptsizemultiplier;
		}

		/// <summary>
		/// Sets the scriptsizemultiplier </summary>
		public override void setScriptsizemultiplier(double _scriptsizemultiplier) {
			this.scriptsizemultiplier = _scriptsizemultiplier;
		}

		/// <summary>
		/// Gets the subscriptPostion </summary>
		public override string getSubscriptPostion() {
			return this.subscriptPostion;
		}

		/// <summary>
		/// Sets the subscriptPostion </summary>
		public override void setSubscriptPostion(string _subscriptPostion) {
			this.subscriptPostion = _subscriptPostion;
		}


	}

}
