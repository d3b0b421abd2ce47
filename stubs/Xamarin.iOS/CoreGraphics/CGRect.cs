// Stand-in for CoreGraphics.CGRect (Xamarin.iOS): a rectangle, origin and size.
namespace CoreGraphics
{
	public struct CGRect
	{
		public CGRect (nfloat x, nfloat y, nfloat width, nfloat height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}

		public nfloat X { get; set; }
		public nfloat Y { get; set; }
		public nfloat Width { get; set; }
		public nfloat Height { get; set; }
	}
}
