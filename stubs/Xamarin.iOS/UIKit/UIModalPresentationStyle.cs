// Stand-in for UIKit.UIModalPresentationStyle (Xamarin.iOS): how a presented controller is shown.
namespace UIKit
{
	public enum UIModalPresentationStyle : long
	{
		FullScreen = 0,
		Popover = 7
	}
}
