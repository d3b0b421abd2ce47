// Stand-in for UIKit.IUIViewControllerTransitionCoordinatorContext (Xamarin.iOS): the state of a
// change of a screen's size while it runs.
namespace UIKit
{
	public interface IUIViewControllerTransitionCoordinatorContext
	{
	}
}
