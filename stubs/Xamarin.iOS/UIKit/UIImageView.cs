// Stand-in for UIKit.UIImageView (Xamarin.iOS): a view that holds an image; nothing is drawn.
using CoreGraphics;

namespace UIKit
{
	public class UIImageView : UIView
	{
		public virtual UIImage Image { get; set; }

		public UIImageView ()
		{
		}

		/// <summary>The view takes the image's size.</summary>
		public UIImageView (UIImage image) : base (new CGRect (0, 0, image.Size.Width, image.Size.Height))
		{
			Image = image;
		}
	}
}
