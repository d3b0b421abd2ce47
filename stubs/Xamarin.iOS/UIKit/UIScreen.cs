// Stand-in for UIKit.UIScreen (Xamarin.iOS): the device's screen, an iPad's in portrait
// (768 x 1024 points).
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UIScreen : NSObject
	{
		public static UIScreen MainScreen { get; } = new UIScreen ();

		public virtual CGRect Bounds {
			get { return new CGRect (0, 0, 768, 1024); }
		}
	}
}
