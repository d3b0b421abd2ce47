// Stand-in for UIKit.UIImageView (Xamarin.iOS): a view that holds an image; nothing is drawn.
namespace UIKit
{
	public class UIImageView : UIView
	{
		public virtual UIImage Image { get; set; }

		public UIImageView ()
		{
		}

		/// <summary>The view takes the image's size.</summary>
		public UIImageView (UIImage image) : base (new CoreGraphics.CGRect (0, 0, image.Size.Width, image.Size.Height))
		{
			Image = image;
		}
	}
}
