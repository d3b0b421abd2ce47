// Stand-in for UIKit.UIStringDrawing (Xamarin.iOS): the size a text takes in a font. Nothing is
// drawn, so the stand-in measures each character half the font's size wide, on a line 1.2 times
// its size high.
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public static class UIStringDrawing
	{
		public static CGSize StringSize (this NSString item, UIFont font)
		{
			return new CGSize (item.ToString ().Length * font.PointSize / 2, font.PointSize * 1.2);
		}
	}
}
