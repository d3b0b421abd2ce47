// Stand-in for UIKit.UITableViewScrollPosition (Xamarin.iOS): where a row is scrolled to.
namespace UIKit
{
	public enum UITableViewScrollPosition : long
	{
		None,
		Top,
		Middle,
		Bottom
	}
}
