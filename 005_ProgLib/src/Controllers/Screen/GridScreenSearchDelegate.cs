using System;
using UIKit;
using EvviVio.Enumeration;
using ProgLib.Generic;
using ProgLib.Services;
using ProgLib.Core.Services;
using ProgLib.Domain;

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

        /// <summary>
        /// Clears the grid filter and reloads, then empties the bar, hides Cancel and dismisses the
        /// keyboard.
        /// </summary>
        public override void CancelButtonClicked(UISearchBar searchBar)
        {
            // The screen is found from the search bar's controller chain, not through the weak
            // reference, and must be a GridScreenController.
            GridScreenController gridScreenController = (GridScreenController)searchBar.SuperMainController();
            gridScreenController.GridView.SearchText = "";
            gridScreenController.GridView.CollectionView.ReloadData();
            searchBar.Text = "";
            searchBar.ShowsCancelButton = false;
            searchBar.ResignFirstResponder();
        }


        public override void TextChanged(UISearchBar searchBar, string searchText)
        {
            // Searches only while the bar has focus. Text changes made while it is not first
            // responder are ignored.
            if (searchBar.IsFirstResponder)
            {
                GridScreenController gridScreenController = (GridScreenController)searchBar.SuperMainController();
                gridScreenController.GridView.SearchText = searchText;
                gridScreenController.GridView.Search();
            }
        }
    }
}
