// Stand-in for CoreGraphics.CGColor (Xamarin.iOS): a colour's red, green, blue and alpha
// components, each from 0 to 1.
namespace CoreGraphics
{
	public class CGColor
	{
		public CGColor (nfloat red, nfloat green, nfloat blue, nfloat alpha)
		{
			Components = new[] { red, green, blue, alpha };
		}

		public nfloat[] Components { get; }
	}
}
