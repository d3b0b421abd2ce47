// Stand-in for UIKit.UICollectionViewCell (Xamarin.iOS): a cell of a collection view, with the
// view its content goes in.
using CoreGraphics;

namespace UIKit
{
	public class UICollectionViewCell : UIView
	{
		UIView contentView;

		public UICollectionViewCell (CGRect frame) : base (frame)
		{
		}

		public virtual UIView ContentView {
			get { return contentView ??= new UIView (Bounds); }
		}

		public virtual bool Selected { get; set; }

		public UICollectionViewCell ()
		{
		}
	}
}
