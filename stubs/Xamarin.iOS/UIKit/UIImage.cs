// Stand-in for UIKit.UIImage (Xamarin.iOS): an image; nothing is drawn.
using Foundation;

namespace UIKit
{
	public class UIImage : NSObject
	{
		/// <summary>The image of that name in the app's bundle; the stand-in's is a blank one.</summary>
		public static UIImage FromBundle (string name)
		{
			return new UIImage ();
		}

		public static UIImage LoadFromData (NSData data)
		{
			return new UIImage ();
		}
	}
}
