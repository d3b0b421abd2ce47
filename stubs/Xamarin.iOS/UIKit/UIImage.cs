// Stand-in for UIKit.UIImage (Xamarin.iOS): an image, of a size; nothing is drawn. A file's or
// bundle's image is a blank one.
using CoreGraphics;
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

		public static UIImage FromFile (string filename)
		{
			return new UIImage ();
		}

		public virtual CGSize Size { get; internal set; }

		public virtual void Draw (CGRect rect)
		{
		}
	}
}
