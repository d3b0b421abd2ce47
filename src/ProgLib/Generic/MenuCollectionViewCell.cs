using System;
using CoreGraphics;
using Foundation;
using UIKit;
using EvviVio.Model.Gui;
using ProgLib.Helpers;

namespace ProgLib.Generic
{
	/// <summary>
	/// An item of a menu: its text, and the action that choosing it runs.
	/// </summary>
	public class MenuCollectionViewCell : UICollectionViewCell
	{
		public const string Key = nameof(MenuCollectionViewCell);

		private readonly UILabel label = new UILabel { TextAlignment = UITextAlignment.Center };
		private PopupItem popupItem;

		[Export("initWithFrame:")]
		public MenuCollectionViewCell(CGRect frame) : base(frame)
		{
			ContentView.AddSubview(label);
		}

		/// <summary>
		/// The item shown, its menu text translated.
		/// </summary>
		public PopupItem PopupItem
		{
			get => popupItem;
			set
			{
				popupItem = value;
				label.Text = TranslationHelper.GetString(value.Menu);
			}
		}

		public Action<PopupItem> Action { get; set; }
	}
}
