// Stand-in for UIKit.UINavigationController (Xamarin.iOS): the controller that holds the
// stack of screens.
namespace UIKit
{
	public class UINavigationController : UIViewController
	{
	}
}
