// Stand-in for UIKit.UIKeyboardType (Xamarin.iOS): the keys a text input's keyboard shows.
namespace UIKit
{
	public enum UIKeyboardType : long
	{
		Default = 0,
		NumbersAndPunctuation = 2
	}
}
