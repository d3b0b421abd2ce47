// Stand-in for UIKit.UIInterfaceOrientation (Xamarin.iOS): how the app's screens are turned.
namespace UIKit
{
	public enum UIInterfaceOrientation : long
	{
		Unknown,
		Portrait,
		PortraitUpsideDown,
		LandscapeRight,
		LandscapeLeft
	}
}
