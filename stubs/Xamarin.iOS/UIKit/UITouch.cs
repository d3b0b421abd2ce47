// Stand-in for UIKit.UITouch (Xamarin.iOS): a finger on the screen. The stand-in makes one at a
// point of a view, as the user's touch there; LocationInView gives that point in any view.
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UITouch : NSObject
	{
		readonly CGPoint pointInWindow;

		/// <summary>The user touches the view at the point (in the view's coordinates).</summary>
		public UITouch (UIView view, CGPoint point)
		{
			View = view;
			pointInWindow = UIView.ToWindow (view, point, 1);
		}

		public virtual UIView View { get; }

		public virtual CGPoint LocationInView (UIView view)
		{
			return UIView.ToWindow (view, pointInWindow, -1);
		}
	}
}
