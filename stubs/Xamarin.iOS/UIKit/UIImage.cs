// Stand-in for UIKit.UIImage (Xamarin.iOS): an image; nothing is drawn.
using Foundation;

namespace UIKit
{
	public class UIImage : NSObject
	{
	}
}
