// Stand-in for UIKit.UITextView (Xamarin.iOS): a text input of many lines, its text and the
// selected range in it.
using System;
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

		/// <summary>Raised when the user's typing changes the text.</summary>
		public event EventHandler Changed;

		public virtual UIFont Font { get; set; } = UIFont.SystemFontOfSize (12);

		public virtual UIColor TextColor { get; set; }

		public virtual UIKeyboardType KeyboardType { get; set; }

		public virtual bool Editable { get; set; } = true;

		/// <summary>The user types the text where the selection is.</summary>
		public virtual void InsertText (string text)
		{
			int start = (int)SelectedRange.Location;
			this.text = this.text.Substring (0, start) + text + this.text.Substring (start + (int)SelectedRange.Length);
			SelectedRange = new NSRange (start + text.Length, 0);
			Changed?.Invoke (this, EventArgs.Empty);
		}
	}
}
