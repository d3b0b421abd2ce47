using UIKit;

namespace ProgLib.Enumerations
{
	/// <summary>
	/// The colours the screens are drawn in: those that Instruments.Theme.LoadStyle gives labels
	/// (the text) and views (the background).
	/// </summary>
	public static class Theme
	{
		public static UIColor FontColor { get; } = UIColor.Black;

		public static UIColor BackgroundColor { get; } = new UIColor(red: (float)0.93, green: (float)0.93, blue: (float)0.95, alpha: (float)1);

		/// <summary>The greys of the tabs and borders, the content's background and the colour of success.</summary>
		public static UIColor LightGray { get; } = UIColor.LightGray;
		public static UIColor VeryLightGray { get; } = UIColor.FromRGB(230, 230, 230);
		public static UIColor VeryDarkGray { get; } = UIColor.FromRGB(60, 60, 60);
		public static UIColor ContentBackgroundColor { get; } = UIColor.White;
		public static UIColor Green { get; } = UIColor.FromRGB(0, 128, 0);
	}
}
