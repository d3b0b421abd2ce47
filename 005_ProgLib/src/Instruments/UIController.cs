// Stand-in for the app's in-app store (the App Store's billing service is not rebuilt): its menu
// sells nothing, so nothing is ever bought or unlocked through it.
using System;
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
        /// The grid whose row was touched last (GridScreenController.tapOnDisclosure), else the
        /// screen in front: the top of the key window's navigation, or what it presents.
        /// </summary>
        public static BaseScreenController GridScreen
        {
            set => gridScreen = new WeakReference<BaseScreenController>(value);
            get
            {
                if (gridScreen != null && gridScreen.TryGetTarget(out var touched))
                    return touched;
                var root = UIApplication.SharedApplication.KeyWindow?.RootViewController;
                UIViewController screen = (root as UINavigationController)?.TopViewController ?? root;
                while (screen?.PresentedViewController != null)
                    screen = screen.PresentedViewController;
                return screen as BaseScreenController;
            }
        }

        private static WeakReference<BaseScreenController> gridScreen;

        /// <summary>The row of that index of the grid in front, in its row detail.</summary>
        public static void ShowRowDetailDisplay(int index)
        {
            var grid = (GridScreenController)GridScreen;
            grid.ShowDetail(grid.GridView.ItemAt<object>(index), typeof(RowDetailScreenController));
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
