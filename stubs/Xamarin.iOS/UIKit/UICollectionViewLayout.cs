// Stand-in for UIKit.UICollectionViewLayout (Xamarin.iOS): how a collection view places its
// cells; nothing is laid out.
using Foundation;

namespace UIKit
{
	public class UICollectionViewLayout : NSObject
	{
	}
}
