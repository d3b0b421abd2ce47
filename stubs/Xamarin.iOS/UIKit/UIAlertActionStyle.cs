// Stand-in for UIKit.UIAlertActionStyle (Xamarin.iOS): the kind of an alert's button.
namespace UIKit
{
	public enum UIAlertActionStyle : long
	{
		Default = 0,
		Cancel = 1
	}
}
