// Stand-in for CoreGraphics.CGColorSpace (Xamarin.iOS): how colour components are read; the
// stand-in's are red, green, blue and alpha.
namespace CoreGraphics
{
	public class CGColorSpace
	{
		CGColorSpace ()
		{
		}

		public static CGColorSpace CreateDeviceRGB ()
		{
			return new CGColorSpace ();
		}
	}
}
