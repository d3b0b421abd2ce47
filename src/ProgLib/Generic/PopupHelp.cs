/*
 * Help menu: QuickStart and UserGuide open the server's configured URL in a web view screen added
 * to the current screen, titled with the translated key.
 */
using EvviVio.Model.Gui;
using ProgLib.Controllers.Screen;
using ProgLib.Helpers;
using ProgLib.Session;
namespace ProgLib.Generic
{
	/// <summary>
	/// Help menu. Each handler first clears the screen controller's actions.
	/// </summary>
	public class PopupHelp : PopupMenu
	{
		public PopupHelp(BaseScreenController screenController)
			: base(screenController)
		{
			AddPopupItem("QuickStart", null, item_Action);
			AddPopupItem("UserGuide", null, item_Action);
			AddPopupItem("Youtube", null, itemYoutube_Action);
		}

		void OpenWebView(string url, string title)
		{
			var webScreenController = new WebViewScreenController(url)
			{
				Title = TranslationHelper.GetString(title),
			};

			ScreenController.Add(webScreenController);
		}

		void OpenQuickStart()
			=> OpenWebView(MetaSingleton.Instance.Server.UrlQuickstart, "Help.QuickStart");

		void OpenUserGuide()
			=> OpenWebView(MetaSingleton.Instance.Server.UrlUserGuide, "Help.UserGuide");

		void item_Action(PopupItem popupitem)
		{
			ScreenController.ClearActions();

			// This handler is registered for the QuickStart and UserGuide items only; any other
			// Menu value dismisses the popup.
			switch (popupitem.Menu)
			{
				case "QuickStart": OpenQuickStart();
					break;
				case "UserGuide": OpenUserGuide();
					break;
				case "Youtube": OpenUserGuide();
					break;
				default: DismissPopup();
					break;
			}
		}
		void itemYoutube_Action(PopupItem popupitem)
		{
			ScreenController.ClearActions();

			// Every case, Youtube included, reaches default: the actions are cleared and the popup
			// is dismissed, with no page opened.
			switch (popupitem.Menu)
			{
				case "QuickStart":
				case "UserGuide":
				default: DismissPopup();
					break;
			}
		}
	}
} 
