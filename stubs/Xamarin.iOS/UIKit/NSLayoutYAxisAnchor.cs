// Stand-in for UIKit.NSLayoutYAxisAnchor (Xamarin.iOS): a view's top or bottom edge.
namespace UIKit
{
	public class NSLayoutYAxisAnchor : NSLayoutAnchor<NSLayoutYAxisAnchor>
	{
		internal NSLayoutYAxisAnchor (UIView view, string attribute) : base (view, attribute)
		{
		}
	}
}
