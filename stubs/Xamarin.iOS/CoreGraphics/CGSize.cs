// Stand-in for CoreGraphics.CGSize (Xamarin.iOS): a width and a height.
namespace CoreGraphics
{
	public struct CGSize
	{
		public CGSize (nfloat width, nfloat height)
		{
			Width = width;
			Height = height;
		}

		public nfloat Width { get; set; }
		public nfloat Height { get; set; }
	}
}
