// Stand-in for UIKit.IUIViewControllerTransitionCoordinator (Xamarin.iOS): what runs a change of
// a screen's size, as a rotation.
namespace UIKit
{
	public interface IUIViewControllerTransitionCoordinator
	{
	}
}
