// Stand-in for Foundation.NSValue (Xamarin.iOS): a value of the host, as a rectangle.
using CoreGraphics;

namespace Foundation
{
	public class NSValue : NSObject
	{
		public virtual CGRect CGRectValue { get; set; }
	}
}
