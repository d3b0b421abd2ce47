using System;
using System.Collections.Generic;
using System.Linq;
using EvviVio.Enumeration;
using EvviVio.Model.Gui;
using Foundation;
using ProgLib.Controllers.Screen;
using ProgLib.Controls;
using ProgLib.Generic;
using UIKit;
using Xunit;

namespace Program.Tests.Screens
{
    /// <summary>
    /// DB2 after the first screen, and the menus it shows, on the host's stand-in; they share the
    /// application's key window with the other tests of this collection.
    /// </summary>
    [Collection("CurrentDirectory")]
    public class DB2ScreenTests
    {
        /// <summary>The items of the menu shown in the key window's popup, and a tap on one.</summary>
        static string[] MenuItems(out Action<int> choose)
        {
            var menu = (VerticalMenuScreenController)UIApplication.SharedApplication.KeyWindow.RootViewController.ChildViewControllers.Single();
            var collection = menu.View.Subviews.OfType<UICollectionView>().Single();
            choose = item => ((UICollectionViewSource)collection.Delegate).ItemSelected(collection, NSIndexPath.FromItemSection(item, 0));
            return menu.PopupItems.Select(i => i.Menu).ToArray();
        }

        [Fact]
        public void APopupMenuShowsAtItsToolbarButtonAndAChosenItemReachesItsCallback()
        {
            var screen = new BaseScreenController();
            var window = new UIWindow(UIScreen.MainScreen.Bounds) { RootViewController = new UIViewController() };
            window.MakeKeyAndVisible();
            var chosen = new List<string>();
            var menu = new PopupMenu(screen);
            menu.Add("Add", "+Add13.png", item => chosen.Add(item.Menu));
            menu.Add("Cancel", null, item => menu.DismissPopup());
            var button = new ToolbarButton("+Add13.png", menu.ShowAt, ButtonType.Add);
            button.Button.SendActionForControlEvents(UIControlEvent.TouchUpInside);

            Assert.IsType<PopupWindow>(UIApplication.SharedApplication.KeyWindow);
            Assert.Equal(new[] { "Add", "Cancel" }, MenuItems(out var choose));
            choose(0);
            Assert.Equal(new[] { "Add" }, chosen);
            choose(1);
            Assert.Same(window, UIApplication.SharedApplication.KeyWindow);
        }
    }
}
