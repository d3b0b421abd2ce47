using Foundation;
using UIKit;

namespace BrideDex.MacrosLib
{
	public static class Utilities
	{
		/// <summary>
		/// The place of a text input's position as a range of no length: its offset from the start
		/// of the text, which the position keeps under the key "offset".
		/// </summary>
		public static NSRange NSRange(UITextPosition position)
		{
			return new NSRange(((NSNumber)position.ValueForKey(new NSString("offset"))).NIntValue, 0);
		}
	}
}
