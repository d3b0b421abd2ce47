// Stand-in for Foundation.NSBundle (Xamarin.iOS): the app's bundle; its resources are the files
// beside the program.
using System;

namespace Foundation
{
	public class NSBundle : NSObject
	{
		public static NSBundle MainBundle { get; } = new NSBundle ();

		public virtual string ResourcePath {
			get { return AppContext.BaseDirectory; }
		}

		public virtual NSUrl BundleUrl {
			get { return new NSUrl (new Uri (AppContext.BaseDirectory).AbsoluteUri); }
		}
	}
}
