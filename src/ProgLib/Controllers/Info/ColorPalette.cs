using UIKit;

namespace ProgLib.Controllers.Info
{
	/// <summary>
	/// The colours of the blue theme.
	/// </summary>
	public static class ColorPalette
	{
		/// <summary>
		/// The main text: the blue of the bars (Instruments.Theme.LoadStyle).
		/// </summary>
		public static UIColor MainTextColor { get; } = new UIColor(red: (float)0.22, green: (float)0.49, blue: (float)0.61, alpha: (float)1);
	}
}
