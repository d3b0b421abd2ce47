/*
 * Connects a grid screen's search bar to its GridView. Typing filters the grid as the text
 * changes; cancel clears the filter, reloads all rows, empties the bar and dismisses the keyboard.
 * SetupSearchBar installs it, and the screen is held weakly.
 */
using System;
using UIKit;

namespace ProgLib.Controllers.Screen
{
    public class GridScreenSearchDelegate : UISearchBarDelegate
    {
        private readonly WeakReference<GridScreenController> gridScreenControllerWeakReference;
        public GridScreenController GridScreenController
        {
            get
            {
                GridScreenController gridScreenController;
                return gridScreenControllerWeakReference.TryGetTarget(out gridScreenController) ? gridScreenController : null;
            }
        }

        public GridScreenSearchDelegate(GridScreenController gridScreenController)
        {
            gridScreenControllerWeakReference = new WeakReference<GridScreenController>(gridScreenController);
        }

        public override void CancelButtonClicked(UISearchBar searchBar)
        {
            GridScreenController gridScreenController = GridScreenController;
            // The grid's search text is cleared before the reload, so every row shows again; only
            // then is the bar itself emptied and closed.
            gridScreenController.GridView.SearchText = "";
            gridScreenController.GridView.CollectionView.ReloadData();
            searchBar.Text = "";
            searchBar.ShowsCancelButton = false;
            searchBar.ResignFirstResponder();
        }


        public override void TextChanged(UISearchBar searchBar, string searchText)
        {
            // Only changes made while the bar is first responder start a search; other text
            // changes leave the grid's search as it is.
            if (searchBar.IsFirstResponder)
            {
                GridScreenController gridScreenController = GridScreenController;
                gridScreenController.GridView.SearchText = searchText;
                gridScreenController.GridView.Search();
            }
        }
    }
}
