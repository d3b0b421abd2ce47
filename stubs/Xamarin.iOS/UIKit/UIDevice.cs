// Stand-in for UIKit.UIDevice (Xamarin.iOS): the device; the name of its orientation's change.
using Foundation;

namespace UIKit
{
	public class UIDevice : NSObject
	{
		public static NSString OrientationDidChangeNotification { get; } = new NSString ("UIDeviceOrientationDidChangeNotification");
	}
}
