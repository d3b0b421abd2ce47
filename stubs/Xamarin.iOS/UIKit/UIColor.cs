// Stand-in for UIKit.UIColor (Xamarin.iOS): a colour holds its red, green, blue and alpha
// components, each from 0 to 1.
using Foundation;

namespace UIKit
{
	public class UIColor : NSObject
	{
		readonly nfloat red, green, blue, alpha;

		public UIColor (nfloat red, nfloat green, nfloat blue, nfloat alpha)
		{
			this.red = red;
			this.green = green;
			this.blue = blue;
			this.alpha = alpha;
		}

		public static UIColor White { get; } = new UIColor (1, 1, 1, 1);

		public static UIColor Black { get; } = new UIColor (0, 0, 0, 1);

		/// <summary>Components from 0 to 255.</summary>
		public static UIColor FromRGBA (int red, int green, int blue, int alpha)
		{
			return new UIColor (red / 255.0, green / 255.0, blue / 255.0, alpha / 255.0);
		}
	}
}
