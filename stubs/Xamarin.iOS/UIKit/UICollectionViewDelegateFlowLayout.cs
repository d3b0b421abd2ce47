// Stand-in for UIKit.UICollectionViewDelegateFlowLayout (Xamarin.iOS): what a collection view
// tells of its user's choices; ItemSelected is what the view calls when the user taps an item.
using Foundation;

namespace UIKit
{
	public class UICollectionViewDelegateFlowLayout : NSObject, IUICollectionViewDelegate
	{
		public virtual void ItemSelected (UICollectionView collectionView, NSIndexPath indexPath)
		{
		}

		public virtual void ItemDeselected (UICollectionView collectionView, NSIndexPath indexPath)
		{
		}
	}
}
