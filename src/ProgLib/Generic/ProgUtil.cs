using UIKit;

namespace ProgLib.Generic
{
	public static class ProgUtil
	{
		/// <summary>
		/// The controller at the root of the key window, which holds the app's screens.
		/// </summary>
		public static UIViewController View => UIApplication.SharedApplication.KeyWindow?.RootViewController;
	}
}
