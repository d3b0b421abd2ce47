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

		public static readonly CGRect Empty;

		public CGRect (CGPoint location, CGSize size) : this (location.X, location.Y, size.Width, size.Height)
		{
		}

		/// <summary>
		/// Read-only in this stub, while the Xamarin.iOS CGRect also lets Location and Size be set.
		/// </summary>
		public CGPoint Location {
			get { return new CGPoint (X, Y); }
		}

		public CGSize Size {
			get { return new CGSize (Width, Height); }
		}

		public bool Contains (CGPoint point)
		{
			return point.X >= X && point.X < X + Width && point.Y >= Y && point.Y < Y + Height;
		}

		public nfloat Bottom {
			get { return Y + Height; }
		}

		public nfloat GetMinX ()
		{
			return X;
		}

		public nfloat GetMaxX ()
		{
			return X + Width;
		}

		public nfloat GetMinY ()
		{
			return Y;
		}
	}
}
