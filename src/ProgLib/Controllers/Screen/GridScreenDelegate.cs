/*
 * Handles taps on the grid's collection view. It records the tapped row on the screen's bridge
 * definition, when the screen has one, and passes rows backed by a model to the screen's
 * disclosure handling. The grid screen is held weakly.
 */
using System;
using Foundation;
using UIKit;
using ProgLib.Controllers.View;
using EvviVio.Interfaces;

namespace ProgLib.Controllers.Screen
{
    public class GridScreenDelegate : UICollectionViewDelegateFlowLayout
    {
        public GridScreenDelegate(GridScreenController gridScreenController)
        {
            gridScreenControllerWeakReference = new WeakReference<GridScreenController>(gridScreenController);
        }
        public GridScreenController GridScreenController
        {
            get
            {
                GridScreenController gridScreenController;
                return gridScreenControllerWeakReference.TryGetTarget(out gridScreenController) ? gridScreenController : null;
            }
        }

        public override void ItemSelected(UICollectionView collectionView, NSIndexPath indexPath)
        {
            GridView gridView = (GridView)collectionView;

            var model = gridView.SelectedItem<IModel>();
            // A screen whose definition is not BridgeScreenData skips recording the row but still
            // reaches the disclosure step.
            if (GridScreenController.Screen is EvviVio.Model.Screens.BridgeScreenData screen)
                screen.SelectedRow = (int)indexPath.Row;

            // Only a selection that resolves to an IModel goes on to tapOnDisclosure, with the
            // tapped row index.
            if (model != null)
                GridScreenController.tapOnDisclosure((int)indexPath.Row);
        }

        private readonly WeakReference<GridScreenController> gridScreenControllerWeakReference;

        public override void ItemDeselected(UICollectionView collectionView, NSIndexPath indexPath)
        {
            
        }

    }
}
