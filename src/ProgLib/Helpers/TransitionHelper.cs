using UIKit;
using ProgLib.Controllers.Screen;

namespace ProgLib.Helpers
{
	/// <summary>
	/// Moves from one screen to another.
	/// </summary>
	public static class TransitionHelper
	{
		/// <summary>
		/// The screen is shown over the one it comes from; a detail over a grid takes that grid as
		/// its calling screen, which its save hands its row back to.
		/// </summary>
		public static void TransitionToScreenController(BaseScreenController fromScreenController, UIViewController toScreenController, UIViewAnimationOptions options)
		{
			if (toScreenController is DetailScreenController detail && fromScreenController is GridScreenController grid)
				detail.CallingScreenController = grid;
			fromScreenController.PresentViewController(toScreenController, true, null);
		}
	}
}
