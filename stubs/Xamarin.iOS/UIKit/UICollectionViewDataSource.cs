// Stand-in for UIKit.UICollectionViewDataSource (Xamarin.iOS): what gives a collection view its
// cells; a collection view asks it as it asks a source.
namespace UIKit
{
	public class UICollectionViewDataSource : UICollectionViewSource
	{
	}
}
