// Stand-in for UIKit.IUIViewControllerTransitionCoordinator (Xamarin.iOS): what runs a change of
// a screen's size, as a rotation.
namespace UIKit
{
	public interface IUIViewControllerTransitionCoordinator
	{
		/// <summary>Runs the animation with the change, and the completion after it.</summary>
		bool AnimateAlongsideTransition (System.Action<IUIViewControllerTransitionCoordinatorContext> animate, System.Action<IUIViewControllerTransitionCoordinatorContext> completion);
	}
}
