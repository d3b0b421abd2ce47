// Stand-in for Foundation.NSUrl (Xamarin.iOS): a URL.
using System;

namespace Foundation
{
	public class NSUrl : NSObject
	{
		readonly Uri uri;

		public NSUrl (string urlString)
		{
			uri = new Uri (urlString);
		}

		public virtual string AbsoluteString {
			get { return uri.AbsoluteUri; }
		}
	}
}
