// Stand-in for UIKit.UITextFieldDelegate (Xamarin.iOS): what a text field tells of its editing.
using Foundation;

namespace UIKit
{
	public class UITextFieldDelegate : NSObject
	{
	}
}
