using UIKit;
using ProgLib.Controllers.Screen;

namespace ProgLib.Instruments
{
	/// <summary>
	/// The app's stage: the screen on top of its navigation controller.
	/// </summary>
	public static class Stage
	{
		public static BaseScreenController ScreenController => TopScreen as BaseScreenController;

		internal static UIViewController TopScreen => ((UIApplication.SharedApplication.Delegate as ProgLibApplication)?.Window?.RootViewController as UINavigationController)?.TopViewController;
	}
}
