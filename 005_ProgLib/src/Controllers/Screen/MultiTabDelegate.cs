using CoreGraphics;
using Foundation;
using UIKit;
using ProgLib.Controllers.View;
using ProgLib.Enumeration;
using ProgLib.Generic;
using System;
using System.Linq;
using ProgLib.CoreX;

namespace ProgLib.Controllers.Screen
{
    public class MultiTabDelegate : UICollectionViewDelegateFlowLayout
    {
        /// <summary>
        /// Weak reference so the delegate does not keep the multi-tab screen alive.
        /// </summary>
        private readonly WeakReference<MultiTabScreenController> multiTabScreenControllerWeakReference;

        public MultiTabDelegate(MultiTabScreenController viewwController)
        {
            multiTabScreenControllerWeakReference = new(viewwController);
        }


        // page selected
        public override void ItemSelected(UICollectionView collectionView, NSIndexPath indexPath)
        {
            // Taps are dropped while IgnoreClick is set.
            if (MultiTabScreenController.IgnoreClick)
                return;
            
            MultiTabCellView cell = (MultiTabCellView)collectionView.CellForItem(indexPath);

            if (cell.Selected)
            {
                // Searches the tabs of every router for the first one whose Title matches the cell
                // text. A duplicate title always resolves to the first match, and no match throws.
                TabScreenController tabScreenSelected = MultiTabScreenController.TabRouters.Select(tabRouter => tabRouter.Tabs).SelectMany(tabScreenController => tabScreenController)
                    .First(tabScreenController => tabScreenController.Title == cell.Text);

                MultiTabScreenController.PresentTabContentController(tabScreenSelected);
            }
        }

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
