// Stand-in for UIKit.UICollectionViewFlowLayout (Xamarin.iOS): cells in lines, with the spaces
// between them; nothing is laid out.
namespace UIKit
{
	public class UICollectionViewFlowLayout : UICollectionViewLayout
	{
		public virtual nfloat MinimumInteritemSpacing { get; set; } = 10;

		public virtual nfloat MinimumLineSpacing { get; set; } = 10;
	}
}
