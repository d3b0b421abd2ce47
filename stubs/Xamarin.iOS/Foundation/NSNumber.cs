// Stand-in for Foundation.NSNumber (Xamarin.iOS): a number as an object of the host.
namespace Foundation
{
	public class NSNumber : NSObject
	{
		public NSNumber (nint value)
		{
			NIntValue = value;
		}

		public virtual nint NIntValue { get; }
	}
}
