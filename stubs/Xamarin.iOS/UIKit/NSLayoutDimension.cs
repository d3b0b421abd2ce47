// Stand-in for UIKit.NSLayoutDimension (Xamarin.iOS): a view's width or height, tied to a
// constant or to another's times a multiplier; nothing is laid out.
namespace UIKit
{
	public class NSLayoutDimension : NSLayoutAnchor<NSLayoutDimension>
	{
		internal NSLayoutDimension (UIView view, string attribute) : base (view, attribute)
		{
		}

		public virtual NSLayoutConstraint ConstraintEqualTo (nfloat constant)
		{
			return new NSLayoutConstraint (this, null) { Constant = constant };
		}

		public virtual NSLayoutConstraint ConstraintEqualTo (NSLayoutDimension anchor, nfloat multiplier)
		{
			return new NSLayoutConstraint (this, anchor) { Multiplier = multiplier };
		}
	}
}
