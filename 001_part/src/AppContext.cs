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
		public void bkz(string value) { Keep(i => i.TxtOCR = value); }
		public void bky(string value) { Keep(i => i.TableOCR = value); }
		public void bla(string value) { Keep(i => i.MathOCR = value); }
		public void blb(string value) { Keep(i => i.Trans = value); }

		private static void Keep(System.Action<VelnoVel.SaveStatus.Interface> set)
		{
			VelnoVel.SaveStatus.Root settings = VelnoVel.SaveDataInit.JsonRoot();
			set(settings.Interface);
			VelnoVel.SaveDataInit.Save(settings);
		}
	}
}
