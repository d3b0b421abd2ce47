/*
 * A popup menu list. Its items fix its size when it is built, and on load it adds a zero-spacing
 * collection view. That view's source and delegate is a VerticalMenuDataSource holding this
 * controller weakly; PopupMenu passes MenuSize as the popup's content size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProgLib.Controllers.Screen;
using CoreGraphics;
using Foundation;
using UIKit;
using EvviVio.Model.Gui;
using EvviVio.Enumeration;
using ProgLib.Helpers;

namespace ProgLib.Generic
{
	[Register("VerticalMenuScreenController")]
	public class VerticalMenuScreenController : OrientationScreenController
	{
        UICollectionView collectionView;
		public CGSize MaxItemSize { get; private set; }
		public CGSize MenuSize { get; private set; }

		/// <summary>
		/// The size of the menu's items and text; the normal one unless it is set.
		/// </summary>
		public MenuStyle CurrentStyle { get; set; }

		VerticalMenuDataSource dataSource;
		protected readonly List<PopupItem> popupItems;

		public VerticalMenuScreenController(List<PopupItem> popupItems, nfloat width)
		{
			this.popupItems = popupItems;
			CalculateSize(width);
		}

		public VerticalMenuScreenController(List<PopupItem> popupItems)
		{
			this.popupItems = popupItems;
			CalculateSize(0);
		}

		public List<PopupItem> PopupItems => popupItems;

		public override void AfterViewDidLoad()
		{
			View.ClipsToBounds = true;
	        SetupMenu();
		}
 
		/// <summary>
		/// Width starts at 100 (200 for Large), grows to the widest label plus 20, then to
		/// forceWidth, and is capped at 300. Height is the item count times 60 (80 for Large). For
		/// example, three items with a widest label of 130 and forceWidth 50 give 150×180.
		/// CurrentStyle is read during construction, so a style set later does not resize the menu.
		/// </summary>
		void CalculateSize(nfloat forceWidth)
		{
			MaxItemSize = new CGSize(100, 60);
			if (CurrentStyle == MenuStyle.Large)
				MaxItemSize = new CGSize(200, 80);

			// Separators and hidden items count toward neither width nor height; Count() evaluates
			// the query again.
			var items = popupItems.Where(p => (p.MenuType != MenuType.Separator) && p.Visible);
            
			foreach (var i in items)
			{
				var text = TranslationHelper.GetString(i.Menu);
				var size = text.StringSize(CurrentStyle.GetUIFont(), MeasurementType.UiKit);
	 			if (size.Width + 20 > MaxItemSize.Width)
					MaxItemSize = new CGSize(size.Width + 20, MaxItemSize.Height);
            }

			if (forceWidth > MaxItemSize.Width)
				MaxItemSize = new CGSize(forceWidth, MaxItemSize.Height);
            
			if (MaxItemSize.Width > 300)
				MaxItemSize = new CGSize(300, MaxItemSize.Height);

			MenuSize = new CGSize(MaxItemSize.Width, (items.Count() * MaxItemSize.Height));

		}
        
		void SetupMenu()
		{
			#region Collection View
			var layout = new StandardFlowLayout();

			layout.MinimumInteritemSpacing = 0;
			layout.MinimumLineSpacing = 0;

			// The collection view takes the view's bounds at load time.
			collectionView = new UICollectionView(View.Bounds, layout);
			dataSource = new VerticalMenuDataSource(this);
             
			collectionView.RegisterClassForCell(typeof(MenuCollectionViewCell), MenuCollectionViewCell.Key);
			collectionView.RegisterClassForCell(typeof(SeparatorCell), SeparatorCell.Key);

			collectionView.DataSource = dataSource;
			// The data source is also the delegate, so it receives item selection.
			collectionView.Delegate = dataSource;

			View.AddSubview(collectionView);
			#endregion
		}

		void ReleaseDesignerOutlets()
	{
	}
	}
}
