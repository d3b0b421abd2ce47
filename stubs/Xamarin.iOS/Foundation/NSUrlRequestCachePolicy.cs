// Stand-in for Foundation.NSUrlRequestCachePolicy (Xamarin.iOS): how a request uses the cache.
namespace Foundation
{
	public enum NSUrlRequestCachePolicy
	{
		UseProtocolCachePolicy,
		ReloadIgnoringLocalCacheData
	}
}
