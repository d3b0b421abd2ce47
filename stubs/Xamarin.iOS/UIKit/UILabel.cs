// Stand-in for UIKit.UILabel (Xamarin.iOS): a text on screen, its colour and alignment;
// Appearance holds the defaults set for every label.
using CoreGraphics;

namespace UIKit
{
	public class UILabel : UIView
	{
		public static new UILabelAppearance Appearance { get; } = new UILabelAppearance ();

		public class UILabelAppearance : UIViewAppearance
		{
			public virtual UIFont Font { get; set; }

			public virtual UIColor TextColor { get; set; }
		}

		public UILabel ()
		{
		}

		public UILabel (CGRect frame) : base (frame)
		{
		}

		public virtual string Text { get; set; }

		public virtual UIColor TextColor { get; set; }

		public virtual UITextAlignment TextAlignment { get; set; }

		public virtual UIFont Font { get; set; } = UIFont.SystemFontOfSize (UIFont.LabelFontSize);
	}
}
