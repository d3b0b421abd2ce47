using System;
using CoreGraphics;
using UIKit;

namespace ProgLib.Controls
{
	/// <summary>
	/// Bar buttons made as a button of their own inside the bar item, which is how an image bar
	/// button takes its tint and insets since iOS 14.2.
	/// </summary>
	public static class IOS_14_2_Security
	{
		/// <summary>
		/// A bar item whose view is a button with the image, tint, title and insets given; a tap
		/// on it runs the handler.
		/// </summary>
		public static UIBarButtonItem BarButton(UIEdgeInsets insets, UIImage image, UIColor tintColor, string title, UIBarButtonItemStyle style, EventHandler handler)
		{
			var button = new UIButton(new CGRect(0, 0, 30, 30)) { TintColor = tintColor, ContentEdgeInsets = insets };
			button.SetImage(image, UIControlState.Normal);
			button.SetTitle(title, UIControlState.Normal);
			button.TouchUpInside += handler;
			return new UIBarButtonItem(button) { Style = style };
		}
	}
}
