// Stand-in for UIKit.UIToolbar (Xamarin.iOS): a bar of buttons; Appearance holds the defaults
// set for every toolbar.
namespace UIKit
{
	public class UIToolbar : UIView
	{
		public static new UIToolbarAppearance Appearance { get; } = new UIToolbarAppearance ();

		public class UIToolbarAppearance : UIViewAppearance
		{
		}
	}
}
