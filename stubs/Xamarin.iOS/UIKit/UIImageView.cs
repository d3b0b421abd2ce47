// Stand-in for UIKit.UIImageView (Xamarin.iOS): a view that holds an image; nothing is drawn.
namespace UIKit
{
	public class UIImageView : UIView
	{
		public virtual UIImage Image { get; set; }
	}
}
