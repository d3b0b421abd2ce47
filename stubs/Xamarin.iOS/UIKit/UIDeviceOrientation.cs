// Stand-in for UIKit.UIDeviceOrientation (Xamarin.iOS): how the device is held.
namespace UIKit
{
	public enum UIDeviceOrientation : long
	{
		Unknown,
		Portrait,
		PortraitUpsideDown,
		LandscapeLeft,
		LandscapeRight
	}
}
