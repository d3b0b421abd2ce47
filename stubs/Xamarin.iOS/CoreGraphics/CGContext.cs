// Stand-in for CoreGraphics.CGContext (Xamarin.iOS): what is drawn on; the stand-in draws
// nothing.
namespace CoreGraphics
{
	public class CGContext
	{
		internal CGContext ()
		{
		}

		public void SetFillColor (CGColor color)
		{
		}

		public void FillRect (CGRect rect)
		{
		}

		public void DrawLinearGradient (CGGradient gradient, CGPoint startPoint, CGPoint endPoint, CGGradientDrawingOptions options)
		{
		}
	}
}
