// Stand-in for UIKit.UINavigationController (Xamarin.iOS): the controller that holds the
// stack of screens. A pushed screen appears, the one under it disappears; popping turns that
// round.
using System.Collections.Generic;
using System.Linq;
using CoreGraphics;

namespace UIKit
{
	public class UINavigationController : UIViewController
	{
		readonly List<UIViewController> viewControllers = new List<UIViewController> ();

		public UINavigationController ()
		{
			NavigationBar.Controller = this;
		}

		public UINavigationController (UIViewController rootViewController) : this ()
		{
			viewControllers.Add (rootViewController);
			rootViewController.NavigationController = this;
		}

		/// <summary>The bar over the screens, 44 points high across the screen.</summary>
		public virtual UINavigationBar NavigationBar { get; } = new UINavigationBar { Frame = new CGRect (0, 0, UIScreen.MainScreen.Bounds.Width, 44) };

		public virtual UIViewController[] ViewControllers {
			get { return viewControllers.ToArray (); }
		}

		public virtual UIViewController TopViewController {
			get { return viewControllers.LastOrDefault (); }
		}

		/// <summary>Shown, it shows its top screen too.</summary>
		public override void ViewWillAppear (bool animated)
		{
			base.ViewWillAppear (animated);
			TopViewController?.Appear (animated);
		}

		public virtual void PushViewController (UIViewController viewController, bool animated)
		{
			TopViewController?.ViewWillDisappear (animated);
			viewControllers.Add (viewController);
			viewController.NavigationController = this;
			viewController.Appear (animated);
		}

		public virtual UIViewController PopViewController (bool animated)
		{
			if (viewControllers.Count < 2)
				return null;
			UIViewController popped = TopViewController;
			Pop (animated);
			TopViewController.Appear (animated);
			return popped;
		}

		public virtual UIViewController[] PopToRootViewController (bool animated)
		{
			var popped = new List<UIViewController> ();
			while (viewControllers.Count > 1)
				popped.Insert (0, Pop (animated));
			if (popped.Count > 0)
				TopViewController.Appear (animated);
			return popped.ToArray ();
		}

		UIViewController Pop (bool animated)
		{
			UIViewController popped = TopViewController;
			popped.ViewWillDisappear (animated);
			viewControllers.Remove (popped);
			popped.NavigationController = null;
			return popped;
		}

		public virtual bool NavigationBarHidden { get; set; }

		public virtual void SetNavigationBarHidden (bool hidden, bool animated)
		{
			NavigationBarHidden = hidden;
		}

		/// <summary>The controller on screen: the one the top one presents, else the top one.</summary>
		public virtual UIViewController VisibleViewController {
			get { return TopViewController?.PresentedViewController ?? TopViewController; }
		}
	}
}
