/// <summary>
/// The key panel's mode and options. Declared in the global namespace, so it stands before
/// System.AppContext for this program's code.
/// </summary>
public static class AppContext
{
	public enum py
	{
		cza,
		czd,
		czf
	}

	/// <summary>The mode chosen in the panel's mode box.</summary>
	public static AppContext.py cyr;

	public static AppContext.Options epg()
	{
		return new AppContext.Options();
	}

	/// <summary>
	/// Keeps the four option boxes' choices in the settings' Interface section, one member per box
	/// in the section's order (TxtOCR, TableOCR, MathOCR, Trans).
	/// </summary>
	public sealed class Options
	{
		public void bkz(string value) { VelnoVel.SaveDataInit.Change(s => s.Interface.TxtOCR = value); }
		public void bky(string value) { VelnoVel.SaveDataInit.Change(s => s.Interface.TableOCR = value); }
		public void bla(string value) { VelnoVel.SaveDataInit.Change(s => s.Interface.MathOCR = value); }
		public void blb(string value) { VelnoVel.SaveDataInit.Change(s => s.Interface.Trans = value); }
	}
}
