// Stand-in for UIKit.UITableView (Xamarin.iOS): a list of rows that its data source gives.
// Nothing is laid out, so every row counts as on screen: ReloadData asks the data source for each
// row's cell and keeps them until the next reload. A row is chosen by SelectRow, and the delegate
// is told by its RowSelected, as a tap does.
using System;
using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UITableView : UIScrollView
	{
		readonly Dictionary<string, Type> cellClasses = new Dictionary<string, Type> ();
		readonly List<UITableViewCell> cells = new List<UITableViewCell> ();
		NSIndexPath selected;

		public UITableView ()
		{
		}

		public UITableView (CGRect frame) : base (frame)
		{
		}

		public virtual UITableViewDataSource DataSource { get; set; }

		public new virtual UITableViewDelegate Delegate { get; set; }

		public virtual UIView TableHeaderView { get; set; }

		public virtual UITableViewCell[] VisibleCells {
			get { return cells.ToArray (); }
		}

		public virtual NSIndexPath IndexPathForSelectedRow {
			get { return selected; }
		}

		public virtual void RegisterClassForCellReuse (Type cellType, NSString reuseIdentifier)
		{
			cellClasses[reuseIdentifier.ToString ()] = cellType;
		}

		/// <summary>A new cell of the class registered under the identifier.</summary>
		public virtual UITableViewCell DequeueReusableCell (NSString reuseIdentifier, NSIndexPath indexPath)
		{
			return (UITableViewCell)Activator.CreateInstance (cellClasses[reuseIdentifier.ToString ()]);
		}

		public virtual void ReloadData ()
		{
			foreach (var cell in cells)
				cell.RemoveFromSuperview ();
			cells.Clear ();
			if (DataSource == null)
				return;
			for (nint row = 0; row < DataSource.RowsInSection (this, 0); row++) {
				var cell = DataSource.GetCell (this, NSIndexPath.FromRowSection (row, 0));
				cells.Add (cell);
				AddSubview (cell);
			}
		}

		public virtual nint RowsInSection (nint section)
		{
			return DataSource?.RowsInSection (this, section) ?? 0;
		}

		public virtual UITableViewCell CellAt (NSIndexPath indexPath)
		{
			return indexPath.Row < cells.Count ? cells[(int)indexPath.Row] : null;
		}

		public virtual void SelectRow (NSIndexPath indexPath, bool animated, UITableViewScrollPosition scrollPosition)
		{
			selected = indexPath;
		}

		public virtual void DeselectRow (NSIndexPath indexPath, bool animated)
		{
			selected = null;
		}

		/// <summary>Nothing scrolls.</summary>
		public virtual void ScrollToRow (NSIndexPath indexPath, UITableViewScrollPosition atScrollPosition, bool animated)
		{
		}
	}
}
