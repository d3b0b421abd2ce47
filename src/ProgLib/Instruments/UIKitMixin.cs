using Foundation;
using UIKit;

namespace ProgLib.Instruments
{
	public static class UIKitMixin
	{
		// Used to try to free-up managed heap memory.
		// ref: http://stackoverflow.com/questions/31795827/xamarin-ios-some-strategies-resources-to-avoid-memory-warnings
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DisposeEx(this UIView view)
        {
			// The children go first, then the view itself, after its own special dispose.
			view.RemoveAndDisposeChildSubViews();
			(view as ISpecialDisposable)?.SpecialDispose();
			view.Dispose();
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void RemoveAndDisposeChildSubViews(this UIView view)
		{
			foreach (UIView subView in view.Subviews)
				subView.RemoveFromSuperviewAndDispose();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void RemoveFromSuperviewAndDispose(this UIView view)
		{
			view.RemoveFromSuperview();
			view.DisposeEx();
		}

		/// <summary>
		/// The status bar is not public in UIKit, so it is read from the application by key.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void SetStatusBarColor(this UIColor color)
		{
			var statusBar = UIApplication.SharedApplication.ValueForKey(new NSString("statusBar")) as UIView;

			if (statusBar != null)
				statusBar.BackgroundColor = color;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void TitleEx(this UINavigationBar.UINavigationBarAppearance navigationBar, UIColor color, UIFont font)
		{
			navigationBar.TitleTextAttributes = new UIStringAttributes { ForegroundColor = color, Font = font };
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void SetTitleColor(this UIBarButtonItem.UIBarButtonItemAppearance barButtonItem, UIColor color, UIControlState forState)
		{
			barButtonItem.SetTitleTextAttributes(new UIStringAttributes { ForegroundColor = color }, forState);
		}

		/// <summary>
		/// The controller's view, and so the alerts that it presents, take the theme's bar colour as
		/// their tint.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ApplyTheme(this UIViewController viewController)
		{
			viewController.View.TintColor = ProgLibApplication.CurrentApplication.BarColor;
		}

		/// <summary>
		/// An alert's button has no public colour, so its title colour is set by key.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ApplyTheme(this UIAlertAction alertAction)
		{
			alertAction.SetValueForKey(ProgLibApplication.CurrentApplication.BarColor, new NSString("titleTextColor"));
		}

		// Special dispose interface
		public interface ISpecialDisposable
		{
			/// <summary>
			/// Because it is nested in a static class, implementers name it
			/// UIKitMixin.ISpecialDisposable. It does not extend IDisposable, so a using statement
			/// never calls it.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			void SpecialDispose();
		}
	}
}
