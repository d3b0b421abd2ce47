// Stand-in for Foundation.NSDate (Xamarin.iOS): a point in time.
using System;

namespace Foundation
{
	public class NSDate : NSObject
	{
		internal DateTime Value { get; private set; }

		public static NSDate Now {
			get { return new NSDate { Value = DateTime.UtcNow }; }
		}

		public static NSDate FromTimeIntervalSinceNow (double seconds)
		{
			return new NSDate { Value = DateTime.UtcNow.AddSeconds (seconds) };
		}
	}
}
