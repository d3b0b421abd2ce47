// Stand-in for UIKit.UIViewController (Xamarin.iOS): a screen's controller.
using Foundation;

namespace UIKit
{
	public class UIViewController : NSObject
	{
	}
}
