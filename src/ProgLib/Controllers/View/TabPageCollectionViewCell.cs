using System;
using System.CodeDom.Compiler;
using Foundation;
using ProgLib.Controllers.Screen;
using ProgLib.Model;
using UIKit;

namespace ProgLib.Controllers.View
{
	[Register("TabPageCollectionViewCell")]
	public class TabPageCollectionViewCell : UICollectionViewCell
	{
		public static readonly NSString Key = new NSString("TabPageCollectionViewCell");
		public static readonly UINib Nib;

		private MultiTabScreenController screenController;
		private int row;
		private string tabPageId;

		static TabPageCollectionViewCell()
		{
			Nib = UINib.FromName("TabPageCollectionViewCell", NSBundle.MainBundle);
		}

		[Outlet]
		[GeneratedCode("iOS Designer", "1.0")]
		UIButton buttonClose { get; set; }

		[Outlet]
		[GeneratedCode("iOS Designer", "1.0")]
		UILabel labelTitle { get; set; }

		public void SetProperties(MultiTabScreenController screenController, TabPage tabPage, int row)
		{
			this.Tag = row;

			labelTitle.Text = tabPage.Caption;

			this.screenController = screenController;
			this.row = row;
			this.tabPageId = tabPage.UniqueId;

			buttonClose.TouchUpInside -= ButtonClose_TouchUpInside;
			buttonClose.TouchUpInside += ButtonClose_TouchUpInside;
			labelTitle.TextColor = screenController.LabelTitleActiveColor;
			labelTitle.Font = screenController.LabelTitleActiveFont;
			labelTitle.BackgroundColor = screenController.TitleBackgroundActiveColor;
		}

		private void ButtonClose_TouchUpInside(object sender, EventArgs e)
		{
			CloseTabPage();
		}

		// Closes the TabPage
		private void CloseTabPage()
		{
			screenController.RemoveTab(screenController.TabPages[row]);
		}

		// Makes this UICollectionViewCell the highlighted one
		public void Highlight()
		{
			labelTitle.BackgroundColor = UIColor.White;
		}

		// Makes this UICollectionViewCell the non-highlighted one
		public void UnHighlight()
		{
			labelTitle.BackgroundColor = UIColor.Clear;
		}

		void ReleaseDesignerOutlets()
		{
			if (buttonClose != null)
			{
				buttonClose.Dispose();
				buttonClose = null;
			}

			if (labelTitle != null)
			{
				labelTitle.Dispose();
				labelTitle = null;
			}
		}
	}
}
