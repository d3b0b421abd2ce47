// Stand-in for UIKit.UITextView (Xamarin.iOS): a text input of many lines, its text and the
// selected range in it.
using Foundation;

namespace UIKit
{
	public class UITextView : UIView
	{
		string text = string.Empty;

		/// <summary>Setting the text puts the caret at its end.</summary>
		public virtual string Text {
			get { return text; }
			set {
				text = value ?? string.Empty;
				SelectedRange = new NSRange (text.Length, 0);
			}
		}

		public virtual NSRange SelectedRange { get; set; }
	}
}
