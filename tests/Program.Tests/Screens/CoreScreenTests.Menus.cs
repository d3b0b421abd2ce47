using System.Collections.Generic;
using System.Linq;
using EvviVio.Enumeration;
using EvviVio.Model.Bridges;
using EvviVio.Model.Database;
using EvviVio.Model.Screens;
using Foundation;
using ProgLib.Controllers.Data;
using ProgLib.Controllers.Detail;
using ProgLib.Controllers.Screen;
using ProgLib.Controls;
using ProgLib.Generic;
using UIKit;
using Xunit;

namespace Program.Tests.Screens
{
    /// <summary>
    /// The colour screens and the menus of the grid's toolbar (the colour database's, settings,
    /// help), with the screens they open.
    /// </summary>
    public partial class CoreScreenTests
    {
        /// <summary>The items of the menu shown in the key window's popup; the given one is chosen.</summary>
        static string[] Menu(int? item = null)
        {
            var menu = (VerticalMenuScreenController)UIApplication.SharedApplication.KeyWindow.RootViewController.ChildViewControllers.Single();
            var items = menu.PopupItems.Select(i => i.Menu).ToArray();
            var collection = menu.View.Subviews.OfType<UICollectionView>().Single();
            if (item != null)
                ((UICollectionViewSource)collection.Delegate).ItemSelected(collection, NSIndexPath.FromItemSection(item.Value, 0));
            return items;
        }

        static void Select(GridScreenController grid, int row)
        {
            grid.GridView.SelectItem(NSIndexPath.FromItemSection(row, 0), false, UICollectionViewScrollPosition.None);
            ((UICollectionViewDelegateFlowLayout)grid.GridView.Delegate).ItemSelected(grid.GridView, NSIndexPath.FromItemSection(row, 0));
        }

        static MainGridScreenController ColorGrid(MainGridScreenController grid, ColorDataController colors)
        {
            grid.Screen = new ScreenData { ButtonsType = new[] { ButtonType.Rows, ButtonType.Add, ButtonType.Edit, ButtonType.Delete } };
            grid.DataController = colors;
            grid.Parent = new ProgLib.Model.Parent { Data = new Table(), Details = "Color" };
            ShowInWindow(new UIViewController()).PushViewController(grid, false);
            return grid;
        }

        [Fact]
        public void TheColourGridListsItsDictionaryByPlaceOpensAColoursDetailAndTakesItBack()
        {
            var grid = ColorGrid(new MainGridScreenController(), new ColorDataController());
            var navigation = grid.NavigationController;
            Assert.Equal(new[] { "Green Color", "Blue Color", "Red Color" }, Shown(grid));
            ColorDetailScreenController Pushed()
            {
                var detail = (ColorDetailScreenController)navigation.TopViewController;
                navigation.PopViewController(false);
                return detail;
            }

            Select(grid, 1);
            Assert.Equal("Blue Color", ((ThemeColor)Pushed().Data).Description);
            Tap(grid.Toolbar.Buttons.Single(b => b.ButtonType == ButtonType.Edit));
            Assert.Equal("Blue Color", ((ThemeColor)Pushed().Data).Description);
            Tap(grid.Toolbar.Buttons.Single(b => b.ButtonType == ButtonType.Delete));
            grid.LoadData();
            Assert.Equal(new[] { "Green Color", "Red Color" }, Shown(grid));
            ((ColorDataController)grid.DataController).AddRow();
            Assert.Equal(3, grid.GridView.ViewData.Count);
            grid.DataController.database(null);
            grid.LoadData();
            Assert.Equal(new[] { "Green Color", "Blue Color", "Red Color" }, Shown(grid));

            // A new colour's detail hands the colour back to the grid when saved.
            Tap(grid.Toolbar.Buttons.Single(b => b.ButtonType == ButtonType.Add));
            var added = (ColorDetailScreenController)navigation.TopViewController;
            added.Set("Description", "Pink Color");
            Tap(added.Toolbar.Buttons.Single(b => b.ButtonType == ButtonType.Save));
            Assert.DoesNotContain(added, navigation.ViewControllers);
            Assert.Equal(new[] { "Green Color", "Blue Color", "Red Color", "Pink Color" }, Shown(grid));

            // The variant maps the tapped row through the rows shown.
            grid = ColorGrid(new MainGridScreenController(), new ColorDataController1());
            navigation = grid.NavigationController;
            Select(grid, 2);
            Assert.Equal("Red Color", ((ThemeColor)Pushed().Data).Description);

            ThemeColor chosen = null;
            var picker = ColorGrid(new ColorScreenController(color => chosen = color), new ColorDataController());
            Select(picker, 0);
            Assert.Equal("Green Color", chosen.Description);
        }

        private class RecordingToolbarDelegate : ToolbarDelegate
        {
            public readonly List<ToolbarButton> Added = new List<ToolbarButton>();
            public override void add(ToolbarButton button) => Added.Add(button);
        }

        [Fact]
        public void TheColourDatabaseMenusAddReachesItsScreensToolbarAddAndCancelLaysItsGridOut()
        {
            var screen = new BaseScreenController();
            var window = new UIWindow(UIScreen.MainScreen.Bounds) { RootViewController = new UIViewController() };
            window.MakeKeyAndVisible();
            var handlers = new RecordingToolbarDelegate();
            screen.Toolbar = new Toolbar { ToolbarDelegate = handlers };
            var menu = new PopupColorDatabase(screen);
            menu.ShowAt(new UIView());
            Assert.Equal(new[] { "Add", "Cancel" }, Menu(0));
            Assert.Equal(new ToolbarButton[] { null }, handlers.Added);
            Menu(1);
            menu.DismissPopup();
            Assert.Same(window, UIApplication.SharedApplication.KeyWindow);
        }
    }
}
