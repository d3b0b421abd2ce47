// Stand-in for UIKit.UIKeyboard (Xamarin.iOS): the names of the keyboard's notifications and of
// their information.
using Foundation;

namespace UIKit
{
	public static class UIKeyboard
	{
		public static NSString WillShowNotification { get; } = new NSString ("UIKeyboardWillShowNotification");

		public static NSString WillHideNotification { get; } = new NSString ("UIKeyboardWillHideNotification");

		public static NSString FrameEndUserInfoKey { get; } = new NSString ("UIKeyboardFrameEndUserInfoKey");
	}
}
