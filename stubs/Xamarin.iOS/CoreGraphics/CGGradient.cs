// Stand-in for CoreGraphics.CGGradient (Xamarin.iOS): colours, four components each, at their
// places from 0 to 1 (evenly spread when no places are given); nothing is drawn.
namespace CoreGraphics
{
	public class CGGradient
	{
		public CGGradient (CGColorSpace colorspace, nfloat[] components, nfloat[] locations)
		{
			ColorSpace = colorspace;
			Components = components;
			Locations = locations;
		}

		public CGColorSpace ColorSpace { get; }

		public nfloat[] Components { get; }

		public nfloat[] Locations { get; }
	}
}
