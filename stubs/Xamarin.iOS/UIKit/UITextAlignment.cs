// Stand-in for UIKit.UITextAlignment (Xamarin.iOS): where a text sits on its line.
namespace UIKit
{
	public enum UITextAlignment : long
	{
		Left,
		Center,
		Right
	}
}
