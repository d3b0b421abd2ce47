// Stand-in for UIKit.UIView (Xamarin.iOS): a view holds its frame, colour and visibility;
// nothing is drawn. Appearance holds the defaults set for every view.
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UIView : NSObject
	{
		public UIView ()
		{
		}

		public UIView (CGRect frame)
		{
			Frame = frame;
		}

		public static UIViewAppearance Appearance { get; } = new UIViewAppearance ();

		public virtual CGRect Frame { get; set; }

		public virtual UIColor BackgroundColor { get; set; }

		public virtual bool Hidden { get; set; }

		public class UIViewAppearance
		{
			public virtual UIColor BackgroundColor { get; set; }

			public virtual UIColor TintColor { get; set; }
		}
	}
}
