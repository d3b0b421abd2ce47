// Stand-in for CoreGraphics.CGAffineTransform (Xamarin.iOS): the matrix that scales, turns and
// moves a view: x' = xx x + xy y + x0, y' = yx x + yy y + y0.
namespace CoreGraphics
{
	public struct CGAffineTransform
	{
		public nfloat xx;
		public nfloat yx;
		public nfloat xy;
		public nfloat yy;
		public nfloat x0;
		public nfloat y0;

		public CGAffineTransform (nfloat xx, nfloat yx, nfloat xy, nfloat yy, nfloat x0, nfloat y0)
		{
			this.xx = xx;
			this.yx = yx;
			this.xy = xy;
			this.yy = yy;
			this.x0 = x0;
			this.y0 = y0;
		}

		public static CGAffineTransform MakeIdentity ()
		{
			return new CGAffineTransform (1, 0, 0, 1, 0, 0);
		}

		public static CGAffineTransform MakeScale (nfloat sx, nfloat sy)
		{
			return new CGAffineTransform (sx, 0, 0, sy, 0, 0);
		}
	}
}
