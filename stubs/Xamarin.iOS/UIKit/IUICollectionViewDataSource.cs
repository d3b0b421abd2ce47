// Stand-in for UIKit.IUICollectionViewDataSource (Xamarin.iOS): what gives a collection view its
// cells.
namespace UIKit
{
	public interface IUICollectionViewDataSource
	{
	}
}
