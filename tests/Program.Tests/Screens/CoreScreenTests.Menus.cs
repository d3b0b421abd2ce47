/*
 * Tests for the colour grid, the colour database's popup menu, the chart grid and plotter, the
 * help menu's web screen and a directory's detail. They drive each screen through its toolbar and
 * delegates, not through real touches. MenuItems and Menu read the popup that the key window's
 * root holds, so they must run after the screen has shown that popup. TapRow selects a row and
 * then tells the grid's delegate about it. ColorGrid builds a colour grid in a fresh window with
 * the other part's ShowInWindow helper. Press, Shown, Alert and Presented come from that same
 * helper set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvviVio.Enumeration;
using EvviVio.Messages;
using EvviVio.Model.Chart;
using EvviVio.Model.Bridges;
using EvviVio.Model.Database;
using Chart = EvviVio.Model.Database.Chart;
using EvviVio.Model.Screens;
using Foundation;
using ProgLib;
using ProgLib.Bridge;
using ProgLib.Controllers.Data;
using ProgLib.Controllers.Detail;
using ProgLib.Controllers.Screen;
using ProgLib.Controls;
using ProgLib.Generic;
using ProgLib.Instruments;
using ProgLib.Model;
using ProgLib.Session;
using Syncfusion.SfChart.iOS;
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
        /// <summary>The items of the menu shown in the key window's popup, and a tap on one.</summary>
        internal static string[] MenuItems(out Action<int> choose)
        {
            // Single() needs the popup to be the root's only child controller, so it throws when
            // no menu is open or when two are open.
            var menu = (VerticalMenuScreenController)UIApplication.SharedApplication.KeyWindow.RootViewController.ChildViewControllers.Single();
            var collection = menu.View.Subviews.OfType<UICollectionView>().Single();
            // The closure captures the collection view, so the caller can choose an item after
            // this method returns. It calls ItemSelected at section 0 directly, as a tap on that
            // item would.
            choose = item => ((UICollectionViewSource)collection.Delegate).ItemSelected(collection, NSIndexPath.FromItemSection(item, 0));
            // The popup items' Menu texts, in the order the menu holds them.
            return menu.PopupItems.Select(i => i.Menu).ToArray();
        }

        /// <summary>The items of the menu shown in the key window's popup; the given one is chosen.</summary>
        static string[] Menu(int? item = null)
        {
            // The items are read before any choice, so callers see the menu as it was shown, even
            // if choosing closes it.
            var items = MenuItems(out var choose);
            if (item != null)
                choose(item.Value);
            return items;
        }

        /// <summary>The grid's row selected, with no tap.</summary>
        internal static void Select(GridScreenController grid, int row) => grid.GridView.SelectItem(NSIndexPath.FromItemSection(row, 0), false, UICollectionViewScrollPosition.None);

        /// <summary>A tap on the grid's row.</summary>
        internal static void TapRow(GridScreenController grid, int row)
        {
            // Selecting first makes the grid's selection match the row that the delegate is then
            // told about.
            Select(grid, row);
            ((UICollectionViewDelegateFlowLayout)grid.GridView.Delegate).ItemSelected(grid.GridView, NSIndexPath.FromItemSection(row, 0));
        }

        /// <summary>
        /// Gives the grid Rows, Add, Edit and Delete buttons, the given colours and a parent whose
        /// Details is "Color". It then pushes the grid in a new key window so its view loads. The
        /// grid passed in is returned, so a subclass such as ColorScreenController can go through
        /// the same setup.
        /// </summary>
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
            // The colours come in the data controller's own order, not alphabetically.
            Assert.Equal(new[] { "Green Color", "Blue Color", "Red Color" }, Shown(grid));
            // Pushed takes the detail on top and pops it, so the next tap or press pushes onto the
            // grid again.
            ColorDetailScreenController Pushed()
            {
                var detail = (ColorDetailScreenController)navigation.TopViewController;
                navigation.PopViewController(false);
                return detail;
            }

            TapRow(grid, 1);
            Assert.Equal("Blue Color", ((ThemeColor)Pushed().Data).Description);
            // Edit opens the same colour as the tap because TapRow left row 1 selected.
            Press(grid, ButtonType.Edit);
            Assert.Equal("Blue Color", ((ThemeColor)Pushed().Data).Description);
            // Delete removes the selected Blue, so LoadData shows two colours.
            Press(grid, ButtonType.Delete);
            grid.LoadData();
            Assert.Equal(new[] { "Green Color", "Red Color" }, Shown(grid));
            ((ColorDataController)grid.DataController).AddRow();
            // AddRow grows the grid's view data from two rows to three.
            Assert.Equal(3, grid.GridView.ViewData.Count);
            // After database(null), LoadData lists the three starting colours again.
            grid.DataController.database(null);
            grid.LoadData();
            Assert.Equal(new[] { "Green Color", "Blue Color", "Red Color" }, Shown(grid));

            // A new colour's detail hands the colour back to the grid when saved.
            Press(grid, ButtonType.Add);
            var added = (ColorDetailScreenController)navigation.TopViewController;
            added.Set("Description", "Pink Color");
            Press(added, ButtonType.Save);
            // Saving pops the new colour's detail and the grid lists Pink Color after the other
            // three.
            Assert.DoesNotContain(added, navigation.ViewControllers);
            Assert.Equal(new[] { "Green Color", "Blue Color", "Red Color", "Pink Color" }, Shown(grid));

            // The variant maps the tapped row through the rows shown.
            grid = ColorGrid(new MainGridScreenController(), new PagedColorDataController());
            navigation = grid.NavigationController;
            TapRow(grid, 2);
            Assert.Equal("Red Color", ((ThemeColor)Pushed().Data).Description);

            // ColorScreenController hands the tapped colour to its callback, so a tap on row 0
            // sets chosen to Green.
            ThemeColor chosen = null;
            var picker = ColorGrid(new ColorScreenController(color => chosen = color), new ColorDataController());
            TapRow(picker, 0);
            Assert.Equal("Green Color", chosen.Description);
        }

        /// <summary>
        /// Records the name and button of each handler it overrides, in call order, so a test can
        /// see which handler a menu item reached.
        /// </summary>
        internal class RecordingToolbarDelegate : ToolbarDelegate
        {
            public readonly List<(string, ToolbarButton)> Taps = new List<(string, ToolbarButton)>();
            public override void add(ToolbarButton button) => Taps.Add(("add", button));
            public override void refresh(ToolbarButton button) => Taps.Add(("refresh", button));
            public override void save(ToolbarButton button) => Taps.Add(("save", button));
            public override void home(ToolbarButton button) => Taps.Add(("home", button));
        }

        [Fact]
        public void TheColourDatabaseMenusAddReachesItsScreensToolbarAddAndCancelLaysItsGridOut()
        {
            var screen = new BaseScreenController();
            // Its own key window lets the test check that the key window returns to it after each
            // choice closes the popup.
            var window = new UIWindow(UIScreen.MainScreen.Bounds) { RootViewController = new UIViewController() };
            window.MakeKeyAndVisible();
            var handlers = new RecordingToolbarDelegate();
            screen.Toolbar = new Toolbar { ToolbarDelegate = handlers };
            var menu = new PopupColorDatabase(screen);
            menu.ShowAt(new UIView());
            // Menu(0) returns the items and then chooses Add, which reaches the toolbar delegate's
            // add with no button.
            Assert.Equal(new[] { "Add", "Cancel" }, Menu(0));
            Assert.Equal(new[] { ("add", (ToolbarButton)null) }, handlers.Taps);
            Assert.Same(window, UIApplication.SharedApplication.KeyWindow);
            // Cancel, item 1, also hands the key window back.
            menu.ShowAt(new UIView());
            Menu(1);
            Assert.Same(window, UIApplication.SharedApplication.KeyWindow);
        }

        /// <summary>
        /// Depth first: each subview comes before its own descendants, and the starting view is not
        /// included.
        /// </summary>
        internal static IEnumerable<UIView> Descendants(UIView view) => view.Subviews.SelectMany(subview => Descendants(subview).Prepend(subview));

        /// <summary>
        /// Asserts that the screen is a plot screen. Single() then needs exactly one chart with one
        /// series, whose items are returned.
        /// </summary>
        static List<ChartData> Plotted(UIViewController screen)
            => (List<ChartData>)Descendants(Assert.IsType<PlotChartScreenController>(screen).View).OfType<SFChart>().Single().Series.Single().ItemsSource;

        [Fact]
        public void TheChartGridListsTheListsChartsByPlaceBehindThePurchaseCheckAndChartsAreDrawnFromTablesAndRows()
        {
            // List 5 holds two charts stored out of Position order, and list 6 holds one more.
            using var bridge = new TestBridge(("test.db", "CREATE TABLE charts (ListId INTEGER, Name TEXT, Position INTEGER, TableId INTEGER, XChgId INTEGER);"
                + "INSERT INTO charts VALUES (5, 'second', 2, 16, 42), (5, 'first', 1, 3, 7), (6, 'other', 1, 16, 1);"));
            var grid = new MainGridScreenController
            {
                Screen = new ScreenData { ButtonsType = new[] { ButtonType.Rows, ButtonType.Chart } },
                DataController = new ChartDataController { LoadedParent = new LoadedParent { Event = new Identified { ChdId = 5,
                    Child = new Identified { Name = "Height" }, IndependentEvent = new Identified { Child = new Identified { Name = "Age" } } } } }
            };
            // The session names the database that the test bridge serves.
            grid.Session["DatabaseName"] = "test.db";
            var navigation = ShowInWindow(new UIViewController());
            navigation.PushViewController(grid, false);
            // Only list 5's charts are shown, sorted by Position: first (1) before second (2), and
            // list 6's "other" is left out.
            Assert.Equal(new[] { "first", "second" }, grid.GridView.ViewData.Cast<Chart>().Select(c => c.Name));
            Assert.Equal(("Cond", "Height / Age"), (grid.DataController.Columns[0].Text, grid.DataController.Columns[1].Text));
            // Each header reads its own property: the chart's name, and Z to Zmax their own.
            var columns = grid.DataController.Columns;
            // Column 3 reads Z/level and column 18 reads Zmax, while the first cell's third label
            // shows the chart's name.
            Assert.Equal(("Z/level", "Zmax", "first"), (columns[3].Name, columns[18].Name,
                grid.GridView.CellForItem(NSIndexPath.FromItemSection(0, 0)).ContentView.Subviews.OfType<UILabel>().ElementAt(2).Text));
            TapRow(grid, 0);
            // A row tap meets the purchase check, and Alert closes its message.
            Assert.Equal(Resources.pleaseTouchStoreButton, Alert());

            Press(grid, ButtonType.Chart);
            // The Chart button pushes a plot screen whose series holds two items.
            Assert.Equal(2, Plotted(navigation.TopViewController).Count);

            // The row lists its values out of column order. Each RowColumn.Column indexes the
            // table's columns, so Value 5 belongs to Total and "Jan" to Month.
            var table = new Table
            {
                Columns = new List<Column> { new Column { Name = "Month", Order = 0 }, new Column { Name = "Total", Header = "Total sales", Order = 1 } },
                Rows = new List<Row> { new Row { Columns = new List<RowColumn> { new RowColumn { Column = 1, Value = 5 }, new RowColumn { Column = 0, Value = "Jan" } } } }
            };
            ChartPlotter.PlotChart(table, new Chart { Type = "Line", XAxis = "Month", Series1 = "Total" }, grid);
            var point = Plotted(navigation.TopViewController).Single();
            // The chart names no second series, so Series2 stays null.
            Assert.Equal(("Jan", 5, null), (point.XAxis, point.Series1, point.Series2));
        }

        [Fact]
        public void TheHelpMenuOpensTheGuidesInTheWebScreenWhoseToolbarMovesReloadsMailsAndOpensThePage()
        {
            // The guide addresses point at the loopback host.
            MetaSingleton.Instance.Server.UrlQuickstart = "http://127.0.0.1/start";
            MetaSingleton.Instance.Server.UrlUserGuide = "http://127.0.0.1/guide";
            var grid = Grid(1, ButtonType.Help);
            Press(grid, ButtonType.Help);
            // Menu(0) chooses QuickStart, and Presented reads the web screen and dismisses it.
            Assert.Equal(new[] { "QuickStart", "UserGuide", "Youtube" }, Menu(0));
            Assert.Equal("http://127.0.0.1/start", ((WebViewScreenController)Presented(grid)).View.Subviews.OfType<UIWebView>().Single().Url.AbsoluteString);

            Press(grid, ButtonType.Help);
            Menu(1);
            // The UserGuide screen stays presented so that its toolbar can be driven.
            var web = (WebViewScreenController)grid.PresentedViewController;
            var page = web.View.Subviews.OfType<UIWebView>().Single();
            // Loading a second page gives the web view a history to move back and forward through.
            page.LoadRequest(new NSUrlRequest(new NSUrl("http://127.0.0.1/guide/next")));
            ToolbarButton Button(ButtonType type) => web.Toolbar.Buttons.Single(b => b.ButtonType == type);
            // Back is enabled only once the load has finished, so the test runs the main loop
            // until then.
            RunUntil(() => Button(ButtonType.BackButton).Button.Enabled);
            Tap(Button(ButtonType.BackButton));
            Assert.Equal("http://127.0.0.1/guide", page.Url.AbsoluteString);
            RunUntil(() => Button(ButtonType.ForwardButton).Button.Enabled);
            Tap(Button(ButtonType.ForwardButton));
            Tap(Button(ButtonType.Refresh));
            // Forward returns to the second page, and Refresh keeps it there.
            Assert.Equal("http://127.0.0.1/guide/next", page.Url.AbsoluteString);
            Tap(Button(ButtonType.DashButton));
            // The open-page button hands the application the guide's own address, not the page now
            // shown.
            Assert.Equal("http://127.0.0.1/guide", UIApplication.SharedApplication.OpenedUrls.Last().AbsoluteString);

            Tap(Button(ButtonType.ExportButton));
            // The mail screen appears asynchronously, and its body carries the guide's address.
            RunUntil(() => grid.PresentedViewController is MessageUI.MFMailComposeViewController);
            Assert.Equal("http://127.0.0.1/guide", ((MessageUI.MFMailComposeViewController)grid.PresentedViewController).MessageBody);
        }

        [Fact]
        public void ADirectoryEntryShowsAsADetail()
        {
            var grid = Grid(0);
            // A directory entry presents a DirectoryDetailScreenController, whose Name row shows
            // the entry's name.
            grid.ShowDetail(new EvviVio.Model.Gui.FileInfo { Name = "docs", IsDirectory = true }, typeof(DirectoryDetailScreenController));
            var detail = Assert.IsType<DirectoryDetailScreenController>(grid.PresentedViewController);
            Assert.Contains(detail.TableView.VisibleCells, cell => cell.TextLabel.Text == "Name" && ((UILabel)cell.ContentView.Subviews[0]).Text == "docs");
        }
    }
}
