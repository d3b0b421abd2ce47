// Stand-in for UIKit.UICollectionView (Xamarin.iOS): a view of cells that its data source gives.
// Nothing is laid out, so every item counts as on screen: CellForItem gives the item's cell,
// asked of the data source once and kept until the data is reloaded.
using System;
using System.Collections.Generic;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UICollectionView : UIScrollView
	{
		readonly Dictionary<string, Type> cellClasses = new Dictionary<string, Type> ();
		readonly Dictionary<(nint, nint), UICollectionViewCell> cells = new Dictionary<(nint, nint), UICollectionViewCell> ();
		readonly List<NSIndexPath> selectedItems = new List<NSIndexPath> ();
		readonly Dictionary<string, UINib> cellNibs = new Dictionary<string, UINib> ();

		public UICollectionView (CGRect frame, UICollectionViewLayout layout) : base (frame)
		{
			CollectionViewLayout = layout;
		}

		public virtual UICollectionViewLayout CollectionViewLayout { get; set; }

		/// <summary>Whether the rows are being edited.</summary>
		public virtual bool Editing { get; set; }

		public virtual void SetEditing (bool editing, bool animated)
		{
			Editing = editing;
		}

		public virtual IUICollectionViewDataSource DataSource { get; set; }

		public new virtual IUICollectionViewDelegate Delegate { get; set; }

		public virtual void RegisterClassForCell (Type cellType, string reuseIdentifier)
		{
			cellClasses[reuseIdentifier] = cellType;
		}

		/// <summary>A new cell of the class registered under the identifier.</summary>
		public virtual UICollectionViewCell DequeueReusableCell (string reuseIdentifier, NSIndexPath indexPath)
		{
			if (cellNibs.TryGetValue (reuseIdentifier, out UINib nib))
				return (UICollectionViewCell)nib.Instantiate (null, null)[0];
			return (UICollectionViewCell)Activator.CreateInstance (cellClasses[reuseIdentifier], CGRect.Empty);
		}

		public virtual UICollectionViewCell CellForItem (NSIndexPath indexPath)
		{
			var key = (indexPath.Section, indexPath.Item);
			if (!cells.TryGetValue (key, out UICollectionViewCell cell) && DataSource is UICollectionViewSource source
				&& indexPath.Item < source.GetItemsCount (this, indexPath.Section)) {
				cell = source.GetCell (this, indexPath);
				cells[key] = cell;
				AddSubview (cell);
			}
			return cell;
		}

		/// <summary>The cells are asked of the data source again.</summary>
		public virtual void ReloadData ()
		{
			foreach (var cell in cells.Values)
				cell.RemoveFromSuperview ();
			cells.Clear ();
			selectedItems.Clear ();
		}

		/// <summary>The item is selected, as a tap selects it before the delegate is told.</summary>
		public virtual void SelectItem (NSIndexPath indexPath, bool animated, UICollectionViewScrollPosition scrollPosition)
		{
			foreach (var item in selectedItems)
				if (CellForItem (item) is UICollectionViewCell cell)
					cell.Selected = false;
			selectedItems.Clear ();
			if (indexPath == null || indexPath.Item < 0)
				return;
			selectedItems.Add (indexPath);
			if (CellForItem (indexPath) is UICollectionViewCell selected)
				selected.Selected = true;
		}

		public virtual NSIndexPath[] GetIndexPathsForSelectedItems ()
		{
			return selectedItems.ToArray ();
		}

		/// <summary>Nothing scrolls.</summary>
		public virtual void ScrollToItem (NSIndexPath indexPath, UICollectionViewScrollPosition scrollPosition, bool animated)
		{
		}

		public virtual void RegisterNibForCell (UINib nib, string reuseIdentifier)
		{
			cellNibs[reuseIdentifier] = nib;
		}
	}
}
