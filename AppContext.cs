/// <summary>
/// The key panel's mode and options. Declared in the global namespace, so it stands before
/// System.AppContext for this program's code.
/// </summary>
public static class AppContext
{
	public enum Mode
	{
		cza,
		czd,
		czf
	}

	/// <summary>The mode chosen in the panel's mode box.</summary>
	public static AppContext.Mode mode;

	public static AppContext.Options GetOptions()
	{
		return new AppContext.Options();
	}

	/// <summary>
	/// Keeps the four option boxes' choices in the settings' Interface section, one member per box
	/// in the section's order (TxtOCR, TableOCR, MathOCR, Trans).
	/// </summary>
	public sealed class Options
	{
		public void SetTxtOCR(string value) { VelnoVel.SaveDataInit.Change(s => s.Interface.TxtOCR = value); }
		public void SetTableOCR(string value) { VelnoVel.SaveDataInit.Change(s => s.Interface.TableOCR = value); }
		public void SetMathOCR(string value) { VelnoVel.SaveDataInit.Change(s => s.Interface.MathOCR = value); }
		public void SetTrans(string value) { VelnoVel.SaveDataInit.Change(s => s.Interface.Trans = value); }
	}
}
