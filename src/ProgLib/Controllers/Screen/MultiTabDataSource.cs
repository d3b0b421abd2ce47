/*
 * Feeds a multi-tab screen's tab strip with one cell per TabPage of the weakly held
 * MultiTabScreenController. Each cell is set up with the controller, its page and its row index.
 * Selected marks a page's item in section 0 by the page's Index, with no scrolling.
 */
using System;
using Foundation;
using UIKit;
using ProgLib.Controllers.View;
using ProgLib.Model;

namespace ProgLib.Controllers.Screen
{
    public class MultiTabDataSource : UICollectionViewDataSource
    {
        public MultiTabDataSource(MultiTabScreenController viewController)
        {
            multiTabScreenControllerWeakReference = new(viewController);
        }

        public MultiTabScreenController MultiTabScreenController
        {
            get
            {
                MultiTabScreenController multiTabScreenController;
                return multiTabScreenControllerWeakReference.TryGetTarget(out multiTabScreenController) ? multiTabScreenController : null;
            }
        }

        /// <summary>
        /// Weak, so the tab strip's data source does not keep its controller alive; the property
        /// returns null once the controller is gone.
        /// </summary>
        private readonly WeakReference<MultiTabScreenController> multiTabScreenControllerWeakReference;

        public bool DisplayAddButton { get; set; }

        public bool StickFirstTab { get; set; }

        /// <summary>No more tabs of a kind than this, when it is above 0.</summary>
        public int? MaximumTabPageCount { get; set; }

        /// <summary>Marks the tab's item as the selected one.</summary>
        public void Selected(UICollectionView collectionView, TabPage tabPage)
        {
            // A null page leaves the current selection as it is.
            if (tabPage != null)
                collectionView.SelectItem(NSIndexPath.FromItemSection(tabPage.Index, 0), false, UICollectionViewScrollPosition.None);
        }

        public override nint GetItemsCount(UICollectionView collectionView, nint section)
        {
            // The count is read from the controller's TabPages on each reload, so added or removed
            // pages show once the view reloads.
            return MultiTabScreenController.TabPages.Count;
        }

        public override UICollectionViewCell GetCell(UICollectionView collectionView, NSIndexPath indexPath)
        {
            var cell = (TabPageCollectionViewCell)collectionView.DequeueReusableCell(TabPageCollectionViewCell.Key, indexPath);
            // The row indexes TabPages directly, bounded by the count above.
            cell.SetProperties(MultiTabScreenController, MultiTabScreenController.TabPages[(int)indexPath.Row], (int)indexPath.Row);
            return cell;
        }
    }
}
