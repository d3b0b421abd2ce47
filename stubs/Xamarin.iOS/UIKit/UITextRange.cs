// Stand-in for UIKit.UITextRange (Xamarin.iOS): a stretch of a text input's text, from one
// position to another; empty when they are the same.
using Foundation;

namespace UIKit
{
	public class UITextRange : NSObject
	{
		internal UITextRange (UITextPosition start, UITextPosition end)
		{
			Start = start;
			End = end;
		}

		public virtual UITextPosition Start { get; }

		public virtual UITextPosition End { get; }

		public virtual bool IsEmpty {
			get { return Start.Location == End.Location; }
		}
	}
}
