// Stand-in for UIKit.UIUserInterfaceIdiom (Xamarin.iOS): the kind of device.
namespace UIKit
{
	public enum UIUserInterfaceIdiom : long
	{
		Unspecified = -1,
		Phone = 0,
		Pad = 1
	}
}
