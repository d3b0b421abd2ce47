// Stand-in for UIKit.UICollectionViewSource (Xamarin.iOS): a collection view's data source and
// delegate in one. ItemSelected is what the view calls when the user taps an item.
using Foundation;

namespace UIKit
{
	public class UICollectionViewSource : NSObject, IUICollectionViewDataSource, IUICollectionViewDelegate
	{
		public virtual nint NumberOfSections (UICollectionView collectionView)
		{
			return 1;
		}

		public virtual nint GetItemsCount (UICollectionView collectionView, nint section)
		{
			return 0;
		}

		public virtual UICollectionViewCell GetCell (UICollectionView collectionView, NSIndexPath indexPath)
		{
			return null;
		}

		public virtual void ItemSelected (UICollectionView collectionView, NSIndexPath indexPath)
		{
		}
	}
}
