/*
 * Lays out each grid row as one horizontal line of labels, one label per column, with a matching
 * header line. The labels sit under a GridFlowLayout created with the adapter. The grid view
 * installs this layout when it builds its dynamic view. CreateView and CreateHeaderView share
 * AddColumns and differ only in the text they give each column.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using CoreGraphics;
using ProgLib.Controllers.Screen;
using UIKit;

namespace ProgLib.Controllers.Adapter
{
	public partial class ListAdapter : RowViewAdapter
	{
		private Dictionary<string, int> columnWidths;
		private string image;
		private MethodInfo dynamicImageMethod;
		private MethodInfo dynamicUiImageMethod;
		private Dictionary<string, Func<object, string>> formatColumns;
		private readonly Dictionary<int, string> dynamicImages;
		/// <summary>
		/// Created once in the constructor, so every call to Layout returns the same instance.
		/// </summary>
		private GridFlowLayout layout;

		public ListAdapter(GridScreenController gridScreenController) : base(gridScreenController)
		{
			layout = new GridFlowLayout();
		}

		public override UICollectionViewLayout Layout => layout;

		/// <summary>Ten rows a page.</summary>
		public override int PageSize => 10;

		/// <summary>A row is a line of its columns' values, each as wide as its column.</summary>
		public override void CreateView(UIView view, int position)
		{
			// The position is taken within the pager's current page, because ItemAt indexes
			// PageRows.
			var row = GridScreenController.GridView.ItemAt<object>(position);
			AddColumns(view, column => ValueOf(row, column));
		}

		public override void CreateHeaderView(UIView view)
		{
			AddColumns(view, column => column.Text);
		}

		/// <summary>
		/// Places the labels left to right, each 30 points high and as wide as its column. For
		/// example, column widths 80 and 120 give labels at x 0 and x 80, and the line ends at 200.
		/// </summary>
		void AddColumns(UIView view, Func<EvviVio.Model.Bridges.Column, string> text)
		{
			nfloat x = 0;
			foreach (var column in GridScreenController.GridView.Columns)
			{
				view.AddSubview(new UILabel(new CGRect(x, 0, column.Width, 30)) { Text = text(column) });
				x += column.Width;
			}
		}
	}
}
