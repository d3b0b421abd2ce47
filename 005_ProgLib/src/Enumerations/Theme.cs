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
	}
}
