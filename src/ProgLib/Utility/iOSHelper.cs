using UIKit;

namespace ProgLib.Utility
{
	/// <summary>
	/// The device's screen and the colours the theme gives the bars (Instruments.Theme.LoadStyle
	/// sets them on the appearance proxies).
	/// </summary>
	public static class iOSHelper
	{
		public static nfloat ScreenWidth => UIScreen.MainScreen.Bounds.Width;

		/// <summary>
		/// The tint of the bars' buttons.
		/// </summary>
		public static UIColor ActivityText => UIBarButtonItem.Appearance.TintColor;

		/// <summary>
		/// The tint of the navigation bar's text and buttons.
		/// </summary>
		public static UIColor NavigationBarText => UINavigationBar.Appearance.TintColor;
	}
}
