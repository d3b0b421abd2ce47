// Stand-in for UIKit.UIAlertControllerStyle (Xamarin.iOS): how an alert controller shows.
namespace UIKit
{
	public enum UIAlertControllerStyle : long
	{
		ActionSheet = 0,
		Alert = 1
	}
}
