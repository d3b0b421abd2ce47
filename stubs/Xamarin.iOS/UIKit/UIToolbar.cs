// Stand-in for UIKit.UIToolbar (Xamarin.iOS): a bar of buttons; Appearance holds the defaults
// set for every toolbar.
using CoreGraphics;

namespace UIKit
{
	public class UIToolbar : UIView
	{
		public static new UIToolbarAppearance Appearance { get; } = new UIToolbarAppearance ();

		public class UIToolbarAppearance : UIViewAppearance
		{
		}

		public UIToolbar ()
		{
		}

		public UIToolbar (CGRect frame) : base (frame)
		{
		}

		public virtual UIBarStyle BarStyle { get; set; }

		public virtual bool Translucent { get; set; }

		public virtual UIColor BarTintColor { get; set; }

		public virtual UIBarButtonItem[] Items { get; set; }

		/// <summary>Nothing is laid out: the bar keeps its frame.</summary>
		public virtual void SizeToFit ()
		{
		}

		public virtual void SetItems (UIBarButtonItem[] items, bool animated)
		{
			Items = items;
		}
	}
}
