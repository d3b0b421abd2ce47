// Stand-in for UIKit.UIModalPresentationStyle (Xamarin.iOS): how a presented controller is shown.
namespace UIKit
{
	public enum UIModalPresentationStyle : long
	{
		FullScreen = 0,
		FormSheet = 2,
		OverCurrentContext = 6,
		Popover = 7
	}
}
