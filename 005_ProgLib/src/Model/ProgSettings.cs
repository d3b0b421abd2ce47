using EvviVio.Enumeration;

namespace ProgLib.Model
{
	/// <summary>
	/// The app's settings, one set for the whole app.
	/// </summary>
	public class ProgSettings
	{
		public static ProgSettings Instance { get; } = new ProgSettings();

		/// <summary>
		/// The look of the app; the default one unless it is changed.
		/// </summary>
		public ProgTheme AppTheme { get; set; }
	}
}
