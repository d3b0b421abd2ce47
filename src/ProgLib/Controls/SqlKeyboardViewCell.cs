using System;
using CoreGraphics;
using Foundation;
using UIKit;

namespace ProgLib.Controls
{
	/// <summary>
	/// A key of the SQL keyboard: a cell whose content is the key's button, 30 points high and as
	/// wide as the keyboard.
	/// </summary>
	public class SqlKeyboardViewCell : UICollectionViewCell
	{
		/// <summary>
		/// The keyboard's width, one key to a row.
		/// </summary>
		public const float Width = 160;

		private readonly Button button;

		[Export("initWithFrame:")]
		public SqlKeyboardViewCell(CGRect frame) : base(frame)
		{
			button = new Button(new CGRect(0, 0, Width, 30));
			Frame = new CGRect(frame.X, frame.Y, Width, 30);
		}

		public override UIView ContentView => button;

		/// <summary>
		/// A collection view of the items in its sections: setup runs on it first, then each
		/// section has the count that itemsCount gives it, and each cell, dequeued by cellId, is
		/// handed to the view's ViewCell handlers with the items and its index. The style names the
		/// cells' look; there is one, "Default".
		/// </summary>
		public static KeyboardView Create(int sections, object items, string cellId, string style, Action<KeyboardView> setup, Func<int, int> itemsCount)
		{
			var view = new KeyboardView(sections, items, cellId, itemsCount);
			setup(view);
			var source = new KeyboardSource(view);
			view.DataSource = source;
			view.Delegate = source;
			return view;
		}

		/// <summary>
		/// The keyboard: a collection view that hands each cell to its ViewCell handlers.
		/// </summary>
		public class KeyboardView : UICollectionView
		{
			internal readonly int Sections;
			internal readonly object Items;
			internal readonly string CellId;
			internal readonly Func<int, int> ItemsCount;

			internal KeyboardView(int sections, object items, string cellId, Func<int, int> itemsCount)
				: base(CGRect.Empty, new UICollectionViewFlowLayout())
			{
				Sections = sections;
				Items = items;
				CellId = cellId;
				ItemsCount = itemsCount;
			}

			/// <summary>
			/// Each cell as it is made, with the items and the cell's index.
			/// </summary>
			public event Action<UICollectionViewCell, object, int> ViewCell;

			public void SetLayout(UICollectionViewLayout layout)
			{
				CollectionViewLayout = layout;
			}

			internal void OnViewCell(UICollectionViewCell cell, int index)
			{
				ViewCell?.Invoke(cell, Items, index);
			}
		}

		private class KeyboardSource : UICollectionViewSource
		{
			private readonly WeakReference<KeyboardView> view;

			public KeyboardSource(KeyboardView view)
			{
				this.view = new WeakReference<KeyboardView>(view);
			}

			public override nint NumberOfSections(UICollectionView collectionView)
			{
				return view.TryGetTarget(out var keyboard) ? keyboard.Sections : 0;
			}

			public override nint GetItemsCount(UICollectionView collectionView, nint section)
			{
				return view.TryGetTarget(out var keyboard) ? keyboard.ItemsCount((int)section) : 0;
			}

			public override UICollectionViewCell GetCell(UICollectionView collectionView, NSIndexPath indexPath)
			{
				var keyboard = (KeyboardView)collectionView;
				var cell = collectionView.DequeueReusableCell(keyboard.CellId, indexPath);
				keyboard.OnViewCell(cell, (int)indexPath.Item);
				return cell;
			}
		}
	}
}
