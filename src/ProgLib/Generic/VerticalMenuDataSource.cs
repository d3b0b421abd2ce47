using Foundation;
using System;
using System.Collections.Generic;
using System.Linq;
using UIKit;
using EvviVio.Enumeration;
using EvviVio.Model.Gui;

namespace ProgLib.Generic
{
	/// <summary>
	/// Collection view source and delegate for the vertical menu. It holds its controller weakly
	/// because that controller owns this source.
	/// </summary>
	public class VerticalMenuDataSource : UICollectionViewSource
	{

		readonly WeakReference<VerticalMenuScreenController> verticalMenuScreenControllerWeakReference;
		public VerticalMenuScreenController VerticalMenuScreenController
			=> verticalMenuScreenControllerWeakReference.TryGetTarget(out var target) ? target : null;
		 
		public VerticalMenuDataSource(VerticalMenuScreenController verticalMenuScreenController)
		{
			verticalMenuScreenControllerWeakReference = new WeakReference<VerticalMenuScreenController>(verticalMenuScreenController);
		}

		/// <summary>
		/// The menu's visible items, separators among them.
		/// </summary>
		List<PopupItem> Items => VerticalMenuScreenController.PopupItems.Where(p => p.Visible).ToList();

		public override nint GetItemsCount(UICollectionView collectionView, nint section)
			=> Items.Count;

		/// <summary>
		/// A separator's cell is a line; an item's shows its text and runs its callback when chosen.
		/// </summary>
		public override UICollectionViewCell GetCell(UICollectionView collectionView, NSIndexPath indexPath)
		{
			var item = Items[(int)indexPath.Item];
			if (item.MenuType == MenuType.Separator)
				return collectionView.DequeueReusableCell(SeparatorCell.Key, indexPath);

			var cell = (MenuCollectionViewCell)collectionView.DequeueReusableCell(MenuCollectionViewCell.Key, indexPath);
			cell.PopupItem = item;
			cell.Action = item.CallBack;
			return cell;
		}

		/// <summary>
		/// The menu is dismissed first, then the presenting popover, and only then does the item's
		/// action run. The popup's window goes with the popover.
		/// </summary>
		public override void ItemSelected(UICollectionView collectionView, NSIndexPath indexPath)
		{
			var cell = collectionView.CellForItem(indexPath);

			if (cell is MenuCollectionViewCell menuItemView && menuItemView.Action != null)
			{
				VerticalMenuScreenController.DismissViewController(true, () =>
				{
					UIView.Animate(0.25, () => cell.Alpha = 1);
 
					// Without a popover controller the item's action is never invoked.
					if (VerticalMenuScreenController.PopoverPresentationController == null)
						return;

					var popover = VerticalMenuScreenController.PopoverPresentationController?.PresentedViewController;
					popover.DismissViewController(false, () =>
					{
						(VerticalMenuScreenController.ParentViewController as PopupScreenController)?.DismissPopover();
						menuItemView.Action(menuItemView.PopupItem);
					});
				});
			} 
		}
	}
} 
