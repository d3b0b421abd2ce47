/*
 * Shows each grid row as a tile, with its columns' values stacked top to bottom in fixed-size
 * labels. The tiles sit in a standard flow layout created with the adapter. Cells get their text
 * through the base class's ValueOf.
 */
using System.Reflection;
using CoreGraphics;
using ProgLib.Controllers.Screen;
using UIKit;

namespace ProgLib.Controllers.Adapter
{
	public partial class MetroAdapter : RowViewAdapter
	{
		private UICollectionViewFlowLayout layout;
		private bool? dynamicImage;
		private MethodInfo dynamicImageMethod;

		public MetroAdapter(GridScreenController gridScreenController) : base(gridScreenController)
		{
			layout = new UICollectionViewFlowLayout();
		}

		public override UICollectionViewLayout Layout => layout;

		/// <summary>Six tiles a page.</summary>
		public override int PageSize => 6;

		/// <summary>A row is a tile of its columns' values, one under the other.</summary>
		public override void CreateView(UIView view, int position)
		{
			var row = GridScreenController.GridView.ItemAt<object>(position);
			// Each label is 150 by 20 points and sits 20 points below the one before it. So three
			// columns put labels at y 0, 20 and 40, and the tile's text is 60 points tall.
			nfloat y = 0;
			foreach (var column in GridScreenController.GridView.Columns)
			{
				view.AddSubview(new UILabel(new CGRect(0, y, 150, 20)) { Text = ValueOf(row, column) });
				y += 20;
			}
		}
	}
}
