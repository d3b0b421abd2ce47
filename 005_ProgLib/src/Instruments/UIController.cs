// Stand-in for the app's in-app store (the App Store's billing service is not rebuilt): its menu
// sells nothing, so nothing is ever bought or unlocked through it.
using EvviVio.Messages;
using ProgLib.Controllers.Data;
using ProgLib.Controllers.Screen;
using UIKit;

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
        /// The screen in front: the top of the key window's navigation, or what it presents.
        /// </summary>
        public static BaseScreenController GridScreen
        {
            get
            {
                var root = UIApplication.SharedApplication.KeyWindow?.RootViewController;
                UIViewController screen = (root as UINavigationController)?.TopViewController ?? root;
                while (screen?.PresentedViewController != null)
                    screen = screen.PresentedViewController;
                return screen as BaseScreenController;
            }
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
