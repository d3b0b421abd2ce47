// Stand-in for UIKit.UIPopoverPresentationController (Xamarin.iOS): where a controller presented
// as a popover points: its source view and the rectangle in it, and its delegate.
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UIPopoverPresentationController : NSObject
	{
		public virtual UIPopoverPresentationControllerDelegate Delegate { get; set; }

		public virtual UIView SourceView { get; set; }

		public virtual CGRect SourceRect { get; set; }
	}

	public class UIPopoverPresentationControllerDelegate : NSObject
	{
	}
}
