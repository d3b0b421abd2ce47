// Stand-in for UIKit.IUICollectionViewDelegate (Xamarin.iOS): what a collection view tells of its
// user's choices.
namespace UIKit
{
	public interface IUICollectionViewDelegate
	{
	}
}
