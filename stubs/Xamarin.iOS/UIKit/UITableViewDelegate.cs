// Stand-in for UIKit.UITableViewDelegate (Xamarin.iOS): what a table view tells of its user's
// choices; RowSelected is what the view calls when the user taps a row.
using Foundation;

namespace UIKit
{
	public class UITableViewDelegate : NSObject
	{
		public virtual void RowSelected (UITableView tableView, NSIndexPath indexPath)
		{
		}

		public virtual void RowDeselected (UITableView tableView, NSIndexPath indexPath)
		{
		}
	}
}
