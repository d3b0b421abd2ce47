// The app's UI calls (its menus), and a stand-in for its in-app store (the App Store's billing
// service is not rebuilt): the store's menu sells nothing, so nothing is ever bought or unlocked
// through it.
using EvviVio.Messages;
using ProgLib.Controllers.Data;
using ProgLib.Controllers.Screen;

namespace ProgLib.Instruments
{
    public static class UIController
    {
        /// <summary>
        /// The store's menu for a set: it only says where purchases would be; nothing is bought.
        /// </summary>
        public static void ShowStoreMenu(BaseDataController dataController)
        {
            MessageHelper.ShowMessage(Resources.purchases);
        }

        /// <summary>
        /// The settings menu, at the button.
        /// </summary>
        public static void ShowSettingsMenu(UIKit.UIView button, ProgLib.Generic.PopupMenu settingsMenu)
        {
            settingsMenu.ShowAt(button);
        }

        /// <summary>
        /// The web page's export: the page goes by mail.
        /// </summary>
        public static void ShowWebExportMenu(BaseDataController dataController)
        {
            ((WebViewScreenController)dataController.ScreenController).Mail();
        }

        /// <summary>
        /// The web page's check-in: the page opens in the system's browser.
        /// </summary>
        public static void ShowCheckinMenu(BaseDataController dataController)
        {
            ((WebViewScreenController)dataController.ScreenController).OpenInSafari();
        }

        /// <summary>
        /// Whether the set is bought: never, as the store sells nothing.
        /// </summary>
        public static bool IsPurchased(BaseDataController dataController)
        {
            return false;
        }
    }
}
