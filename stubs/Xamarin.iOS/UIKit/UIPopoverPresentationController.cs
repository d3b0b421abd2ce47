// Stand-in for UIKit.UIPopoverPresentationController (Xamarin.iOS): the popover a controller is
// presented in.
using CoreGraphics;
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

		public virtual UIView SourceView { get; set; }

		public virtual CGRect SourceRect { get; set; }
	}
}
