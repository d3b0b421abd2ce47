// Stand-in for CoreGraphics.CGGradient (Xamarin.iOS): colours, four components each, from its
// start to its end; nothing is drawn.
namespace CoreGraphics
{
	public class CGGradient
	{
		public CGGradient (CGColorSpace colorspace, nfloat[] components, nfloat[] locations)
		{
			Components = components;
		}

		public nfloat[] Components { get; }
	}
}
