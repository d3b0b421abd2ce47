// Stand-in for UIKit.UIViewController (Xamarin.iOS): a screen's controller.
using System;
using Foundation;

namespace UIKit
{
	public class UIViewController : NSObject
	{
		UIView view;

		/// <summary>Loads the view on first read (LoadView), then calls ViewDidLoad.</summary>
		public virtual UIView View {
			get {
				if (view == null) {
					LoadView ();
					ViewDidLoad ();
				}
				return view;
			}
			set { view = value; }
		}

		public virtual void LoadView ()
		{
			view = new UIView (UIScreen.MainScreen.Bounds);
		}

		public virtual void ViewDidLoad ()
		{
		}

		public virtual UIViewController PresentedViewController { get; private set; }

		public virtual UIViewController PresentingViewController { get; private set; }

		public virtual void PresentViewController (UIViewController viewControllerToPresent, bool animated, Action completionHandler)
		{
			PresentedViewController = viewControllerToPresent;
			viewControllerToPresent.PresentingViewController = this;
			completionHandler?.Invoke ();
		}

		/// <summary>
		/// Dismisses the controller this one presents, or else this one from its presenter.
		/// </summary>
		public virtual void DismissViewController (bool animated, Action completionHandler)
		{
			UIViewController presenting = PresentedViewController != null ? this : PresentingViewController;
			if (presenting != null) {
				presenting.PresentedViewController.PresentingViewController = null;
				presenting.PresentedViewController = null;
			}
			completionHandler?.Invoke ();
		}
	}
}
