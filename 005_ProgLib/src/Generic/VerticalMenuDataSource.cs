using Foundation;
using System;
using UIKit;
using ProgLib.Controllers.View;
using ProgLib.Helpers;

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
		/// The menu is dismissed first, then the presenting popover, and only then does the item's
		/// action run.
		/// </summary>
		public override void ItemSelected(UICollectionView collectionView, NSIndexPath indexPath)
		{
			var cell = collectionView.CellForItem(indexPath);

			if (cell is MenuItemView menuItemView && menuItemView.Action != null)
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
						menuItemView.Action(menuItemView.PopupItem);
					});
				});
			} 
		}
	}
} 
