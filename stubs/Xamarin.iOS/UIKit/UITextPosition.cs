// Stand-in for UIKit.UITextPosition (Xamarin.iOS): a place in a text input's text. As the host's,
// it keeps its offset to itself, readable by key ("offset").
using Foundation;

namespace UIKit
{
	public class UITextPosition : NSObject
	{
		readonly NSNumber offset;

		internal UITextPosition (nint offset)
		{
			this.offset = new NSNumber (offset);
		}

		internal nint Location {
			get { return offset.NIntValue; }
		}
	}
}
