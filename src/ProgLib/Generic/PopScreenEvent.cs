using UIKit;

namespace ProgLib.Generic
{
	/// <summary>
	/// Takes the top screen off a navigation stack.
	/// </summary>
	public static class PopScreenEvent
	{
		/// <summary>
		/// The controller is the navigation controller, or a screen on its stack.
		/// </summary>
		public static void Send(UIViewController viewController)
		{
			(viewController as UINavigationController ?? viewController?.NavigationController)?.PopViewController(true);
		}
	}
}
