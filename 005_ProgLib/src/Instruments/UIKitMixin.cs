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
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void RemoveAndDisposeChildSubViews(this UIView view)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void RemoveFromSuperviewAndDispose(this UIView view)
		{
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
