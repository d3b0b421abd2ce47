// Stand-in for UIKit.UIUserInterfaceIdiom (Xamarin.iOS): the kind of device.
namespace UIKit
{
	public enum UIUserInterfaceIdiom : long
	{
		Pad = 1
	}
}
