// Stand-in for UIKit.UIScrollViewDelegate (Xamarin.iOS): what a scroll view tells of its
// scrolling.
using Foundation;

namespace UIKit
{
	public class UIScrollViewDelegate : NSObject
	{
		public virtual void Scrolled (UIScrollView scrollView)
		{
		}

		public virtual void DecelerationEnded (UIScrollView scrollView)
		{
		}
	}
}
