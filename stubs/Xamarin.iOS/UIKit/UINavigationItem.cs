// Stand-in for UIKit.UINavigationItem (Xamarin.iOS): what a screen shows on the navigation bar:
// its left and right buttons, and whether the back button is hidden.
using Foundation;

namespace UIKit
{
	public class UINavigationItem : NSObject
	{
		public virtual UIBarButtonItem LeftBarButtonItem { get; set; }

		public virtual bool HidesBackButton { get; set; }

		public virtual void SetHidesBackButton (bool hides, bool animated)
		{
			HidesBackButton = hides;
		}

		public virtual UIBarButtonItem[] RightBarButtonItems { get; set; }

		public virtual UIBarButtonItem[] LeftBarButtonItems { get; set; }

		public virtual void SetLeftBarButtonItems (UIBarButtonItem[] items, bool animated)
		{
			LeftBarButtonItems = items;
		}

		public virtual void SetLeftBarButtonItem (UIBarButtonItem item, bool animated)
		{
			LeftBarButtonItem = item;
		}

		public virtual void SetRightBarButtonItems (UIBarButtonItem[] items, bool animated)
		{
			RightBarButtonItems = items;
		}
	}
}
