// Stand-in for UIKit.UIViewController (Xamarin.iOS): a screen's controller. Its view loads on
// first read; presenting a controller, or pushing it, calls its appear methods (will appear, the
// layout, did appear), and dismissing it its will-disappear.
using System;
using System.Collections.Generic;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UIViewController : UIResponder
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

		/// <summary>
		/// The view of the nib named at the start, when the app has it (its views and outlets), else
		/// a plain view the size of the screen.
		/// </summary>
		public virtual void LoadView ()
		{
			if (NibName != null && UINib.Exists (NibName))
				UINib.FromName (NibName, NibBundle).Instantiate (this, null);
			if (view == null)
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
			viewControllerToPresent.Appear (animated);
			completionHandler?.Invoke ();
		}

		/// <summary>
		/// Dismisses the controller this one presents, or else this one from its presenter.
		/// </summary>
		public virtual void DismissViewController (bool animated, Action completionHandler)
		{
			UIViewController presenting = PresentedViewController != null ? this : PresentingViewController;
			if (presenting != null) {
				presenting.PresentedViewController.ViewWillDisappear (animated);
				presenting.PresentedViewController.PresentingViewController = null;
				presenting.PresentedViewController = null;
			}
			completionHandler?.Invoke ();
		}

		public UIViewController ()
		{
		}

		/// <summary>The nib is kept by name, with the bundle it is in.</summary>
		public UIViewController (string nibName, NSBundle bundle)
		{
			NibName = nibName;
			NibBundle = bundle;
		}

		public virtual string NibName { get; }

		public virtual NSBundle NibBundle { get; }

		public virtual bool IsViewLoaded {
			get { return view != null; }
		}

		public virtual string Title { get; set; }

		UINavigationController navigationController;

		/// <summary>The navigation controller the controller is on, or its parent is on.</summary>
		public virtual UINavigationController NavigationController {
			get { return navigationController ?? ParentViewController?.NavigationController; }
			internal set { navigationController = value; }
		}

		public virtual UINavigationItem NavigationItem { get; } = new UINavigationItem ();

		public virtual CGSize PreferredContentSize { get; set; }

		public virtual UIModalPresentationStyle ModalPresentationStyle { get; set; }

		UIPopoverPresentationController popoverPresentationController;

		/// <summary>The popover that shows this controller, when it is to be presented as one.</summary>
		public virtual UIPopoverPresentationController PopoverPresentationController {
			get {
				if (ModalPresentationStyle != UIModalPresentationStyle.Popover)
					return null;
				return popoverPresentationController ??= new UIPopoverPresentationController (this);
			}
		}

		readonly List<UIViewController> childViewControllers = new List<UIViewController> ();

		public virtual UIViewController[] ChildViewControllers {
			get { return childViewControllers.ToArray (); }
		}

		public virtual UIViewController ParentViewController { get; private set; }

		public virtual void AddChildViewController (UIViewController childController)
		{
			childViewControllers.Add (childController);
			childController.ParentViewController = this;
		}

		public virtual void ViewWillAppear (bool animated)
		{
		}

		public virtual void ViewDidAppear (bool animated)
		{
		}

		public virtual void ViewWillDisappear (bool animated)
		{
		}

		public virtual void ViewDidLayoutSubviews ()
		{
		}

		public virtual void ViewWillTransitionToSize (CGSize toSize, IUIViewControllerTransitionCoordinator coordinator)
		{
		}

		public virtual void WillAnimateRotation (UIInterfaceOrientation toInterfaceOrientation, double duration)
		{
		}

		/// <summary>The controller comes on screen: its view loads, appears and is laid out.</summary>
		internal void Appear (bool animated)
		{
			_ = View;
			ViewWillAppear (animated);
			ViewDidLayoutSubviews ();
			ViewDidAppear (animated);
		}

		public virtual UIModalTransitionStyle ModalTransitionStyle { get; set; }

		public virtual string AccessibilityValue { get; set; }

		/// <summary>Nothing is drawn, the status bar neither.</summary>
		public virtual void SetNeedsStatusBarAppearanceUpdate ()
		{
		}
	}
}
