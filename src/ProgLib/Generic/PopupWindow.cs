using System;
using CoreGraphics;
using UIKit;
using EvviVio.Enumeration;
using ProgLib.Controllers.View;

namespace ProgLib.Generic
{
	/// <summary>
	/// The window a popup is shown in, over the app's: a TouchView over the whole screen in the
	/// overlay colour, which tells a touch outside the popup as OverlayTouched, and on it the view
	/// of the window's root controller, the popup, at the point the popup is shown from.
	/// </summary>
	public class PopupWindow : UIWindow
	{
		private TouchView overlay;
		private UIWindow previousKeyWindow;

		public PopupWindow(CGRect frame) : base(frame)
		{
		}

		public event EventHandler OverlayTouched;

		/// <summary>
		/// The window's level; at UIWindowLevel.StatusBar it shows above the status bar.
		/// </summary>
		public nfloat Level
		{
			get => WindowLevel;
			set => WindowLevel = value;
		}

		/// <summary>
		/// The controller that the popup shows becomes a child of the window's root, the popup, so
		/// that it stands at the window's level. The status bar is left as it is, so the animation
		/// is not played.
		/// </summary>
		public void LevelSetup(UIViewController controller, UIStatusBarAnimation animation)
		{
			RootViewController.AddChildViewController(controller);
		}

		/// <summary>
		/// Shows the popup at the point, at its preferred size but no wider than maxWidth where
		/// that is given: below the point for a Top arrow, above it for Bottom, to its right for
		/// Left and to its left for Right. The overlay behind it takes the colour given, and the
		/// window is the key window until the popup is dismissed.
		/// </summary>
		public void PresentPopover(CGPoint fromPoint, PopupArrowType direction, UIColor overlayColor, int maxWidth)
		{
			overlay?.RemoveFromSuperview();
			overlay = new TouchView(Bounds)
			{
				BackgroundColor = overlayColor,
				TouchOutside = () => OverlayTouched?.Invoke(this, EventArgs.Empty)
			};
			AddSubview(overlay);

			var size = RootViewController.PreferredContentSize;
			if (maxWidth > 0 && maxWidth < size.Width)
				size = new CGSize(maxWidth, size.Height);
			var origin = direction switch
			{
				PopupArrowType.Bottom => new CGPoint(fromPoint.X - size.Width / 2, fromPoint.Y - size.Height),
				PopupArrowType.Left => new CGPoint(fromPoint.X, fromPoint.Y - size.Height / 2),
				PopupArrowType.Right => new CGPoint(fromPoint.X - size.Width, fromPoint.Y - size.Height / 2),
				_ => new CGPoint(fromPoint.X - size.Width / 2, fromPoint.Y)
			};
			RootViewController.View.Frame = new CGRect(origin, size);
			AddSubview(RootViewController.View);

			previousKeyWindow = UIApplication.SharedApplication.KeyWindow;
			MakeKeyAndVisible();
		}

		/// <summary>
		/// Takes the popup and its overlay away, and gives the key back to the window that had it.
		/// </summary>
		public void DismissPopover()
		{
			Hidden = true;
			overlay?.RemoveFromSuperview();
			RootViewController.View.RemoveFromSuperview();
			previousKeyWindow?.MakeKeyAndVisible();
		}
	}
}
