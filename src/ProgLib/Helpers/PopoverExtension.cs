using CoreGraphics;
using UIKit;

namespace ProgLib.Helpers
{
	public static class PopoverExtension
	{
		/// <summary>
		/// Rounds the corners of the controller the popover shows by the radius.
		/// </summary>
		public static void WithRadius(this UIPopoverPresentationController popover, nfloat radius)
		{
			popover.PresentedViewController.View.Layer.CornerRadius = radius;
		}

		/// <summary>
		/// The size of a popup over the view: three quarters of the view's size.
		/// </summary>
		public static CGSize PopupWithSizeAtPosition(this UIView view)
		{
			return new CGSize(view.Frame.Width * 3 / 4, view.Frame.Height * 3 / 4);
		}
	}
}
