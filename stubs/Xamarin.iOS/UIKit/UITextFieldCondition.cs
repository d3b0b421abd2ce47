// Stand-in for UIKit.UITextFieldCondition (Xamarin.iOS): a text field's question to its owner, as
// whether it may begin editing.
namespace UIKit
{
	public delegate bool UITextFieldCondition (UITextField textField);
}
