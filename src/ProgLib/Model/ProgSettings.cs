using System;
using EvviVio.Database;
using EvviVio.Enumeration;
using EvviVio.Model.Database;

namespace ProgLib.Model
{
	/// <summary>
	/// The app's settings, one set for the whole app: they are the app's preferences (the row of
	/// the local database that the start reads), and Save stores them there.
	/// </summary>
	public class ProgSettings
	{
		public static ProgSettings Instance { get; } = new ProgSettings();

		static Preferences Preferences => ProgLibApplication.CurrentApplication?.Preferences;

		/// <summary>
		/// The look of the app (the preferences' bar theme); the default one unless it is changed.
		/// </summary>
		public ProgTheme AppTheme
		{
			get => Enum.TryParse<ProgTheme>(Preferences?.BarTheme, out var theme) ? theme : ProgTheme.Default;
			set => Preferences.BarTheme = value.ToString();
		}

		public string ImageTheme
		{
			get => Preferences?.ImageTheme;
			set => Preferences.ImageTheme = value;
		}

		public string TilesTheme
		{
			get => Preferences?.TilesTheme;
			set => Preferences.TilesTheme = value;
		}

		public static void Save()
		{
			Repository.UpdatePreferences(Preferences);
		}
	}
}
