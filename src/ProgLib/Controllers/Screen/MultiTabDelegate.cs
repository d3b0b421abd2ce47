/*
 * Turns a tap on a tab cell into SelectTab on the weakly held multi-tab screen, passing the page
 * at the tapped row.
 */
using Foundation;
using UIKit;
using ProgLib.Controllers.View;
using System;

namespace ProgLib.Controllers.Screen
{
    public class MultiTabDelegate : UICollectionViewDelegateFlowLayout
    {
        private readonly WeakReference<MultiTabScreenController> multiTabScreenControllerWeakReference;

        public MultiTabDelegate(MultiTabScreenController viewController)
        {
            multiTabScreenControllerWeakReference = new(viewController);
        }


        // page selected
        public override void ItemSelected(UICollectionView collectionView, NSIndexPath indexPath)
        {
            TabPageCollectionViewCell cell = (TabPageCollectionViewCell)collectionView.CellForItem(indexPath);

            // The cell's own Selected state is checked before switching; a cell not marked
            // selected does nothing.
            if (cell.Selected)
            {
                // The tab whose cell was tapped becomes the active one.
                MultiTabScreenController.SelectTab(MultiTabScreenController.TabPages[(int)indexPath.Row]);
            }
        }

        /// <summary>
        /// Returns null once the multi-tab screen has been collected.
        /// </summary>
        public MultiTabScreenController MultiTabScreenController
        {
            get
            {
                MultiTabScreenController multiTabScreenController;
                return multiTabScreenControllerWeakReference.TryGetTarget(out multiTabScreenController) ? multiTabScreenController : null;
            }
        }
    }
}
