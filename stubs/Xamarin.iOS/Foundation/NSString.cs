// Stand-in for Foundation.NSString (Xamarin.iOS): a string of the host.
namespace Foundation
{
	public class NSString : NSObject
	{
		readonly string value;

		public NSString (string str)
		{
			value = str;
		}

		public override string ToString ()
		{
			return value;
		}

		public static explicit operator NSString (string str)
		{
			return str == null ? null : new NSString (str);
		}

		public static implicit operator string (NSString str)
		{
			return str?.ToString ();
		}
	}
}
