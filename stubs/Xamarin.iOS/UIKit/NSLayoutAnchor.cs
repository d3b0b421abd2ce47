// Stand-in for UIKit.NSLayoutAnchor (Xamarin.iOS): an edge of a view that a constraint ties to
// another; nothing is laid out.
using Foundation;

namespace UIKit
{
	public class NSLayoutAnchor<AnchorType> : NSObject where AnchorType : NSObject
	{
		/// <summary>The view whose edge this is, and which edge ("Top", "Left"...).</summary>
		readonly UIView view;
		readonly string attribute;

		internal NSLayoutAnchor (UIView view, string attribute)
		{
			this.view = view;
			this.attribute = attribute;
		}

		public virtual NSLayoutConstraint ConstraintEqualTo (NSLayoutAnchor<AnchorType> anchor)
		{
			return new NSLayoutConstraint (this, anchor);
		}

		public virtual NSLayoutConstraint ConstraintEqualTo (NSLayoutAnchor<AnchorType> anchor, nfloat constant)
		{
			return new NSLayoutConstraint (this, anchor) { Constant = constant };
		}
	}
}
