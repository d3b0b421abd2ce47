// Stand-in for UIKit.UITextField (Xamarin.iOS): a one-line text input; Appearance holds the
// defaults set for every text field.
namespace UIKit
{
	public class UITextField : UIView
	{
		public static new UITextFieldAppearance Appearance { get; } = new UITextFieldAppearance ();

		public class UITextFieldAppearance : UIViewAppearance
		{
			public virtual UIFont Font { get; set; }

			public virtual UIColor TextColor { get; set; }
		}
	}
}
