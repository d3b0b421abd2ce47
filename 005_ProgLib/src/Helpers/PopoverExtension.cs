using System;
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
	}
}
