// Stand-in for Foundation.NSRunLoop (Xamarin.iOS): the main thread's loop; running it runs what
// was queued for the main thread (BeginInvokeOnMainThread) until the given date.
using System;
using System.Threading;

namespace Foundation
{
	public class NSRunLoop : NSObject
	{
		public static NSRunLoop Main { get; } = new NSRunLoop ();

		public static NSRunLoop Current {
			get { return Main; }
		}

		public void RunUntil (NSDate date)
		{
			do {
				while (MainQueue.TryDequeue (out Action action))
					action ();
				if (DateTime.UtcNow < date.Value)
					Thread.Sleep (10);
			} while (DateTime.UtcNow < date.Value);
		}
	}
}
