// Stand-in for UIKit.UIPopoverPresentationController (Xamarin.iOS): the popover a controller is
// presented in.
using Foundation;

namespace UIKit
{
	public class UIPopoverPresentationController : NSObject
	{
		internal UIPopoverPresentationController (UIViewController presentedViewController)
		{
			PresentedViewController = presentedViewController;
		}

		public virtual UIViewController PresentedViewController { get; }

		public virtual UIPopoverPresentationControllerDelegate Delegate { get; set; }

		public virtual UIView SourceView { get; set; }

		public virtual CoreGraphics.CGRect SourceRect { get; set; }
	}
}

namespace UIKit
{
	public class UIPopoverPresentationControllerDelegate : Foundation.NSObject
	{
	}
}
