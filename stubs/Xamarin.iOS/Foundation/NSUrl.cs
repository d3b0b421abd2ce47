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

		/// <summary>A file's URL (file://) from its path.</summary>
		public static NSUrl FromFilename (string path)
		{
			return new NSUrl (new Uri (System.IO.Path.GetFullPath (path)).AbsoluteUri);
		}

		public virtual string AbsoluteString {
			get { return uri.AbsoluteUri; }
		}
	}
}
