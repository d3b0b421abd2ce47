// Stand-in for UIKit.UILabel (Xamarin.iOS): a text on screen; Appearance holds the defaults set
// for every label.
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
	}
}
