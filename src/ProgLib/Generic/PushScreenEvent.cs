using ProgLib.Controllers.Screen;
using UIKit;

namespace ProgLib.Generic
{
	/// <summary>
	/// Puts a screen on top of the app's navigation stack.
	/// </summary>
	public static class PushScreenEvent
	{
		/// <summary>
		/// A detail pushed over a grid takes that grid as its calling screen, which its save hands
		/// the row back to.
		/// </summary>
		public static void Send(UIViewController viewController)
		{
			var navigation = (UINavigationController)ProgLibApplication.CurrentApplication.Window.RootViewController;
			if (viewController is DetailScreenController detail && navigation.TopViewController is GridScreenController grid)
				detail.CallingScreenController = grid;
			navigation.PushViewController(viewController, true);
		}
	}
}
