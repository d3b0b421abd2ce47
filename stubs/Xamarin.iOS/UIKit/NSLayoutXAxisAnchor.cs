// Stand-in for UIKit.NSLayoutXAxisAnchor (Xamarin.iOS): a view's left or right edge.
namespace UIKit
{
	public class NSLayoutXAxisAnchor : NSLayoutAnchor<NSLayoutXAxisAnchor>
	{
		internal NSLayoutXAxisAnchor (UIView view, string attribute) : base (view, attribute)
		{
		}
	}
}
