// Stand-in for UIKit.UIDevice (Xamarin.iOS): the device, an iPad, how it is held (set to turn it); the
// name of its orientation's change.
using Foundation;

namespace UIKit
{
	public class UIDevice : NSObject
	{
		public static UIDevice CurrentDevice { get; } = new UIDevice ();

		/// <summary>An iPad, as the screen is (UIScreen).</summary>
		public virtual UIUserInterfaceIdiom UserInterfaceIdiom => UIUserInterfaceIdiom.Pad;

		/// <summary>How the device is held: upright until set.</summary>
		public virtual UIDeviceOrientation Orientation { get; set; } = UIDeviceOrientation.Portrait;

		public static NSString OrientationDidChangeNotification { get; } = new NSString ("UIDeviceOrientationDidChangeNotification");
	}
}
