using System;
using CoreGraphics;
using ProgLib.Controllers.Screen;
using UIKit;

namespace ProgLib.Controllers.Adapter
{
	/// <summary>
	/// Base for the grid adapters; holds its screen weakly so the adapter does not keep it alive.
	/// </summary>
	public abstract class RowViewAdapter
	{
		private readonly WeakReference<GridScreenController> gridScreenControllerWeakReference;

		protected RowViewAdapter(GridScreenController  gridScreenController)
		{
			gridScreenControllerWeakReference = new WeakReference<GridScreenController>(gridScreenController);
		}

		public GridScreenController GridScreenController
		{
			get
			{
				GridScreenController gridScreen;
				gridScreenControllerWeakReference.TryGetTarget(out gridScreen);
				return gridScreen;
			}
		}

		/// <summary>
		/// Needs the screen controller still alive; otherwise this dereferences null.
		/// </summary>
		public int Count => GridScreenController.Count;

		public abstract void CreateView(UIView view, int position);

		public virtual void CreateHeaderView(UIView view)
		{
		}

		public abstract UICollectionViewLayout Layout { get; }

		/// <summary>
		/// One item per page unless a subclass overrides it.
		/// </summary>
		public virtual int PageSize => 1;

		protected CGSize CellSize { get; set; }

		public virtual void Clear()
		{
		}

		/// <summary>
		/// A row's text in a column: the row's value of the column's name (its entry, or else its
		/// property), in the data controller's format for the column where it has one.
		/// </summary>
		protected string ValueOf(object row, EvviVio.Model.Bridges.Column column)
		{
			var value = GridScreenController.DataController.ValueOf(row, column.Name);
			var formats = GridScreenController.DataController.FormatColumns;
			if (formats != null && formats.TryGetValue(column.Name, out var format))
				return format(value);
			return value?.ToString();
		}
    }
}
