using Foundation;
using UIKit;
using ProgLib.Controllers.View;

namespace ProgLib.Controllers.Screen
{
    /// <summary>
    /// Set as the data source by ChangeRowView: a cell for each row of the grid's page, laid out
    /// by the grid's row adapter.
    /// </summary>
    public class GridScreenDataSource : UICollectionViewDataSource
    {

        public GridScreenDataSource() : base() {    }

        public override nint GetItemsCount(UICollectionView collectionView, nint section)
        {
            return ((GridView)collectionView).PageRows.Count;
        }

        public override UICollectionViewCell GetCell(UICollectionView collectionView, NSIndexPath indexPath)
        {
            var gridView = (GridView)collectionView;
            var cell = (UICollectionViewCell)collectionView.DequeueReusableCell(GridView.CellKey, indexPath);
            foreach (var view in cell.ContentView.Subviews)
                view.RemoveFromSuperview();
            gridView.RowViewAdapter.CreateView(cell.ContentView, (int)indexPath.Row);
            return cell;
        }
    }
}
