// Stand-in for UIKit.UIEvent (Xamarin.iOS): the event that touches come in.
using Foundation;

namespace UIKit
{
	public class UIEvent : NSObject
	{
	}
}
