/*
 * A collection view that shows one page of a grid screen's rows and draws cells through a row
 * adapter. PageRows chooses between the full data and the data controller's search results, then
 * cuts out the pager's page. ItemAt and SelectedItem index into that page. The grid starts with a
 * plain flow layout, and CreateDynamicView then switches it to the adapter's layout.
 * BuildArrangement fills the header view with the adapter's column headers. The controller is held
 * weakly, so the view does not keep it alive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using ProgLib.Controllers.Adapter;
using ProgLib.Controllers.Screen;
using EvviVio.Model.Bridges;
using UIKit;

namespace ProgLib.Controllers.View
{
    [Register("GridView")]
    public class GridView : UICollectionView
	{
        private readonly WeakReference<GridScreenController> gridScreenControllerWeakReference;
		public GridScreenController GridScreenController
		{
			get
			{
                GridScreenController gridScreenController;
                gridScreenControllerWeakReference.TryGetTarget(out gridScreenController);
                return gridScreenController;
			}
		}

        public static readonly NSString CellKey = new NSString("GridViewCell");

        /// <summary>
        /// The controller's main view supplies the starting bounds, so MainView must exist before
        /// the grid is built.
        /// </summary>
        public GridView(GridScreenController gridScreenController) : base(gridScreenController.MainView.Bounds, new UICollectionViewFlowLayout())
        {
            gridScreenControllerWeakReference = new WeakReference<GridScreenController>(gridScreenController);
            AddSubview(HeaderView);
        }

        /// <summary>The grid's rows, its columns, its row layout, its rows a page and its pager.</summary>
        public IList ViewData { get; set; }
        public List<Column> Columns { get; set; }
        public RowViewAdapter RowViewAdapter { get; set; }
        public int Rows { get; set; }
        public Pager Pager { get; set; }
        public string SearchText { get; set; }
        public UIView HeaderView { get; } = new UIView();

        public UICollectionView CollectionView => this;

        /// <summary>
        /// The rows shown: those the search found while there is search text, else all, and of
        /// them the pager's page.
        /// </summary>
        public List<object> PageRows
        {
            get
            {
                // When SearchText is null or empty the grid shows ViewData, and otherwise it shows
                // the data controller's search results. Null rows give an empty page.
                IList rows = string.IsNullOrEmpty(SearchText) ? ViewData : GridScreenController.DataController.SearchRows;
                var shown = rows?.Cast<object>() ?? Enumerable.Empty<object>();
                if (Pager != null)
                    shown = shown.Skip((Pager.Page - 1) * Pager.PageSize).Take(Pager.PageSize);
                return shown.ToList();
            }
        }

        public void SetTemplates() => RegisterClassForCell(typeof(UICollectionViewCell), CellKey);

        /// <summary>
        /// RowViewAdapter must be set first, because its Layout replaces the flow layout from the
        /// constructor.
        /// </summary>
        public void CreateDynamicView() => CollectionViewLayout = RowViewAdapter.Layout;

        /// <summary>The column headers over the rows.</summary>
        public void BuildArrangement()
        {
            // Old headers are removed first, so that rebuilding does not stack new labels on old
            // ones.
            foreach (var view in HeaderView.Subviews)
                view.RemoveFromSuperview();
            RowViewAdapter?.CreateHeaderView(HeaderView);
        }

        public void Refresh() => ReloadData();

        /// <summary>The grid shows no rows.</summary>
        public void RemoveAllRows()
        {
            ViewData = new System.Collections.Generic.List<object>();
            ReloadData();
        }

        public void RefreshCollectionView() => ReloadData();

        /// <summary>
        /// The index is taken within the current page, and the list is rebuilt on every call.
        /// </summary>
        public T ItemAt<T>(int index) => (T)PageRows[index];

        public T SelectedItem<T>()
        {
            var indexPath = GetIndexPathsForSelectedItems().FirstOrDefault();
            // Returns the default value when nothing is selected or when the first selected row is
            // not a T.
            return indexPath == null ? default : PageRows[(int)indexPath.Row] is T item ? item : default;
        }

        /// <summary>Hands the search text to the data controller and shows what it found.</summary>
        public void Search()
        {
            GridScreenController.DataController.Search(SearchText);
            ReloadData();
        }
    }
}
