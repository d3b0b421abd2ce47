/*
 * Shows a list of menu items as a popup anchored at a view. ShowAt wraps a
 * VerticalMenuScreenController, sized from the items, in a bordered PopupScreenController and
 * presents it from the anchor's frame origin. Items must be added before ShowAt, because the menu
 * measures itself when it is built. DismissPopup expects ShowAt to have run, since the popup
 * controller is created there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UIKit;
using EvviVio.Model.Gui;
using ProgLib.Controllers.Screen;
using ProgLib.Helpers;
using ProgLib.Controllers.View;
using EvviVio.Enumeration;

namespace ProgLib.Generic
{
	public class PopupMenu : Popup
	{
		PopupScreenController popupScreenController;
		VerticalMenuScreenController menuScreenController;
		readonly List<PopupItem> popupItems = new List<PopupItem>();

		public PopupMenu(BaseScreenController screenController)
			: base(screenController)
		{ }

		public void ShowAt(UIView fromView)
		{
			// The anchor's width is the menu's minimum width, which the menu then caps at 300.
			menuScreenController = new VerticalMenuScreenController(popupItems, fromView.Frame.Width)
			{
				AfterViewDidLayoutSubviewsAction = (menuController) => {
					var view = (menuController as VerticalMenuScreenController);
					view.View.ClipsToBounds = true;
					if (view.CurrentStyle == MenuStyle.Large)
					{
						view.View.Layer.CornerRadius = 20;
					}
				}
			};

			// The third argument turns the border on, so the menu's view sits inside a bordered
			// content view.
			popupScreenController = new PopupScreenController(menuScreenController, menuScreenController.MenuSize, true)
			{
				AfterViewDidLoadAction = (contentViewController) =>
				   {
					   var view = (contentViewController as PopupScreenController);
					   view.View.ClipsToBounds = true;

				   },
				AfterViewDidLayoutSubviewsAction = (contentViewController) =>
				   {
					   var view = (contentViewController as PopupScreenController);
					   view.View.ClipsToBounds = true;
				   }
			};

			// Reading PopWindow creates the popup window here, with the popup as its root.
			if (menuScreenController.CurrentStyle == MenuStyle.Large)
			{
				popupScreenController.PopWindow.RootViewController.View.Layer.CornerRadius = 20;
			}

			// DoneButton acts only on true, so false adds nothing to the popup's view.
			popupScreenController.DoneButton = false;
			popupScreenController.TouchView = new TouchView()
			{
				Interactable = true,
			};
			// The popover radius follows the screen controller's MenuStyle, not the menu's style.
			popupScreenController.PresentablePopover?.PopoverPresentationController?.WithRadius(ScreenController.MenuStyle == MenuStyle.Large ? 20 : 0);

			popupScreenController.PresentPopoverFromView(fromView);
		}

		public void ShowAt(ProgLib.Controls.ToolbarButton button)
		{
			ShowAt(button.CustomView);
		}
        
		public override void DismissPopup()
		{
			popupScreenController.DismissPopover();
		}
 
		public void AddPopupItem(string menu, string image, Action<PopupItem> callback)
		{
			// Menu text is unique: a later item with the same text is ignored, so the first
			// callback wins.
			if (popupItems.Any(buttonMenu => buttonMenu.Menu == menu)) return;

			popupItems.Add(new PopupItem { Menu = menu, Image = new ImageAdapter { Image = image }, Action = callback });
		}

		public void Add(string menu, string image, Action<PopupItem> action)
			=> AddPopupItem(menu, image, action);

		public List<PopupItem> PopupItems => popupItems;
	}
}
