// Stand-in for CoreGraphics.CGPoint (Xamarin.iOS): a point.
namespace CoreGraphics
{
	public struct CGPoint
	{
		public static readonly CGPoint Empty;

		public CGPoint (nfloat x, nfloat y)
		{
			X = x;
			Y = y;
		}

		public nfloat X { get; set; }
		public nfloat Y { get; set; }
	}
}
