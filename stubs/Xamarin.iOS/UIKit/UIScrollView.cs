// Stand-in for UIKit.UIScrollView (Xamarin.iOS): a view whose content scrolls; nothing scrolls.
namespace UIKit
{
	public class UIScrollView : UIView
	{
		public UIScrollView ()
		{
		}

		public UIScrollView (CoreGraphics.CGRect frame) : base (frame)
		{
		}

		public virtual bool AlwaysBounceHorizontal { get; set; }
	}
}
