// Stand-in for Foundation.NSUrlRequest (Xamarin.iOS): a request for a URL and how it uses the cache.
namespace Foundation
{
	public class NSUrlRequest : NSObject
	{
		public NSUrlRequest (NSUrl url)
		{
			Url = url;
		}

		public virtual NSUrl Url { get; }

		public virtual NSUrlRequestCachePolicy CachePolicy { get; set; }
	}
}
