// Stand-in for UIKit.UIBarButtonSystemItem (Xamarin.iOS): the host's own bar buttons.
namespace UIKit
{
	public enum UIBarButtonSystemItem : long
	{
		Cancel = 1,
		Save = 3,
		FlexibleSpace = 5,
		FixedSpace = 6
	}
}
