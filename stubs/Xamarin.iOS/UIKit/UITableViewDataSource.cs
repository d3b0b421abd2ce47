// Stand-in for UIKit.UITableViewDataSource (Xamarin.iOS): what gives a table view its rows.
using Foundation;

namespace UIKit
{
	public class UITableViewDataSource : NSObject
	{
		public virtual nint RowsInSection (UITableView tableView, nint section)
		{
			return 0;
		}

		public virtual UITableViewCell GetCell (UITableView tableView, NSIndexPath indexPath)
		{
			return null;
		}

		public virtual void MoveRow (UITableView tableView, NSIndexPath sourceIndexPath, NSIndexPath destinationIndexPath)
		{
		}
	}
}
