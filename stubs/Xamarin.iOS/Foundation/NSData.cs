// Stand-in for Foundation.NSData (Xamarin.iOS): a block of bytes.
using System.Text;

namespace Foundation
{
	public class NSData : NSObject
	{
		readonly byte[] bytes;

		NSData (byte[] bytes)
		{
			this.bytes = bytes;
		}

		public static NSData FromArray (byte[] buffer)
		{
			return new NSData ((byte[])buffer.Clone ());
		}

		public static NSData FromString (string s)
		{
			return new NSData (Encoding.UTF8.GetBytes (s));
		}

		public byte[] ToArray ()
		{
			return (byte[])bytes.Clone ();
		}
	}
}
