using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BridgeStandIn;
using EvviVio.Enumeration;
using EvviVio.Model.Screens;
using Foundation;
using Microsoft.Data.Sqlite;
using ProgLib.Bridge;
using ProgLib.Controllers.Data;
using ProgLib.Controllers.Screen;
using ProgLib.Enumerations;
using ProgLib.Generic;
using ProgLib.Model;
using UIKit;
using Xunit;
using static Program.Tests.Screens.CoreScreenTests;

namespace Program.Tests.Screens
{
    /// <summary>
    /// The screens a grid opens to choose or show something (columns, a select list, the remote
    /// file browser, a preview, a row's detail, the add/edit/delete menu) and the metro and query
    /// result controllers, on the host's stand-in, in the key window the collection shares.
    /// </summary>
    [Collection("CurrentDirectory")]
    public class ChoiceScreenTests
    {
        static void TapRow(GridScreenController grid, int row)
        {
            var path = NSIndexPath.FromItemSection(row, 0);
            grid.GridView.SelectItem(path, false, UICollectionViewScrollPosition.None);
            ((UICollectionViewDelegateFlowLayout)grid.GridView.Delegate).ItemSelected(grid.GridView, path);
        }

        [Fact]
        public void TheColumnSelectionHandsTheChosenColumnsInOrderAndTheQueryStudioOpensWithAStatement()
        {
            var grid = new MainGridScreenController { Screen = new ScreenData { ButtonsType = new[] { ButtonType.Rows } }, DataController = new FileBrowserDataController { Rows = new List<object>() } };
            ShowInWindow(new UIViewController()).PushViewController(grid, false);
            List<string> saved = null;
            grid.ShowColumnSelection(names => saved = names);
            var columns = Assert.IsType<ColumnSelectOrderScreenController>(grid.PresentedViewController);
            var names = grid.DataController.ColumnNames;
            Assert.Equal(names, columns.TableView.VisibleCells.Select(c => c.TextLabel.Text));
            columns.Set(names[1], "");
            Tap(columns.Toolbar.Buttons.Single(b => b.ButtonType == ButtonType.Save));
            Assert.Equal(names.Where((_, i) => i != 1), saved);
            Presented(grid);

            grid.ShowQueryStudio("SELECT name FROM people");
            var query = Assert.IsType<QueryScreenController>(grid.PresentedViewController);
            RunUntil(() => query.QueryText != "");
            Assert.Equal("SELECT name FROM people", query.QueryText);
        }

        [Fact]
        public void TheSelectScreenListsItsRowsAndATapHandsThePickedRowToItsCaller()
        {
            var navigation = ShowInWindow(new UIViewController());
            var picked = new List<(string, int)>();
            var select = new SelectScreenController { Screen = new ScreenData { ButtonsType = new[] { ButtonType.Rows } }, Rows = new List<string> { "csv", "xls", "pdf" }, SelectHandler = (row, index) => picked.Add((row, index)) };
            navigation.PushViewController(select, false);
            Assert.Equal(new[] { "csv", "xls", "pdf" }, Shown(select));
            TapRow(select, 1);
            Assert.Equal(new[] { ("xls", 1) }, picked);
            Assert.Single(navigation.ViewControllers);
        }

        [Fact]
        public void MetroListsItsThreeViewsForAnOutputAndItsTapAndAQueryResultsChartAreBehindThePurchaseCheck()
        {
            var grid = Grid(0);
            var metro = new MetroDataController { ScreenController = grid };
            metro.LoadData(new Parent { Child = new Identified { Type = (byte)ItemTypeEnum.Output } });
            Assert.Equal(new[] { ("List", "1"), ("Graph", "0"), ("Text", "0") }, metro.Rows.Cast<Metro>().Select(m => (m.Name, m.Flag)));
            metro.TapOnDisclosure(1);
            Assert.Equal(EvviVio.Messages.Resources.pleaseTouchStoreButton, Alert());

            var results = new QueryResultDataController { ScreenController = grid };
            results.ChartTouched();
            Assert.Equal(EvviVio.Messages.Resources.pleaseTouchStoreButton, Alert());
        }

        [Fact]
        public void TheRemoteFileBrowserListsTheBridgesFolderRefusesATapUnboughtAndStaysOnHome()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(folder, "a.txt"), "a");
            Directory.CreateDirectory(Path.Combine(folder, "docs"));
            var bridge = BridgeServer.Start("--urls", "http://127.0.0.1:0", "--data", folder);
            BridgeCaller.UrlBridge = bridge.Urls.First();
            try
            {
                var grid = Grid(0);
                grid.ShowRemoteFileBrowser(FileBrowserType.Save, "Table", "", info => { }, "Server");
                var browser = Assert.IsType<RemoteFileBrowserScreenController>(grid.PopupScreenController.ChildViewControllers.Single());
                RunUntil(() => browser.Count > 0);
                Assert.Equal(new[] { "docs", "a.txt" }, browser.GridView.ViewData.Cast<IDictionary<string, object>>().Select(row => row["Name"]));
                browser.tapOnDisclosure(1);
                Assert.Equal(EvviVio.Messages.Resources.pleaseTouchStoreButton, Alert());
                browser.DataController.HomeTouched();
                Assert.False(grid.PopupScreenController.PopWindow.Hidden);
            }
            finally
            {
                bridge.DisposeAsync().AsTask().Wait();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void APreviewShowsItsFileInAPopupOrSaysTheFileIsNotThere()
        {
            var grid = Grid(0);
            PreviewScreenController.New("nowhere.pdf", grid);
            Assert.Equal(EvviVio.Messages.Resources.fileNotFound, Alert());

            var file = Path.GetTempFileName();
            try
            {
                PreviewScreenController.New(file, grid);
                var preview = Assert.IsType<PreviewScreenController>(UIApplication.SharedApplication.KeyWindow.RootViewController.ChildViewControllers.Single());
                Assert.Equal((Path.GetFileName(file), new Uri(file).AbsoluteUri), (preview.CurrentPreviewItem.ItemTitle, preview.CurrentPreviewItem.ItemUrl.AbsoluteString));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ATappedRowsDetailListsItsValues()
        {
            var grid = Grid(2);
            TapRow(grid, 1);
            var detail = Assert.IsType<RowDetailScreenController>(grid.PresentedViewController);
            Assert.Equal(new[] { "t2" }, detail.TableView.VisibleCells.Where(c => c.TextLabel.Text == "Name").Select(c => ((UILabel)c.ContentView.Subviews[0]).Text));
            Presented(grid);
        }

        [Fact]
        public void TheAddEditDeleteMenuReachesItsGridsHandlersAndEditAndDeleteCloseIt()
        {
            var grid = Grid(2);
            grid.Screen.Addable = grid.Screen.Editable = true;
            UIViewController popup = null;
            string[] Show(out Action<int> choose)
            {
                new PopupAddEditDelete(grid).ShowAt(grid.View);
                popup = UIApplication.SharedApplication.KeyWindow.RootViewController;
                var menu = (VerticalMenuScreenController)popup.ChildViewControllers.Single();
                var items = menu.View.Subviews.OfType<UICollectionView>().Single();
                choose = item => ((UICollectionViewSource)items.Delegate).ItemSelected(items, NSIndexPath.FromItemSection(item, 0));
                return menu.PopupItems.Select(i => i.Menu).ToArray();
            }
            Assert.Equal(new[] { "Add", "Edit", "Delete" }, Show(out var choose));
            choose(0);
            Assert.IsType<DetailScreenController>(Presented(grid));
            Assert.IsType<PopupWindow>(UIApplication.SharedApplication.KeyWindow);
            // The popup shows the grid's alerts; Edit and Delete close it.
            choose(1);
            Assert.Equal("This set cannot be edited,None of this set's form fields can be edited.", ((UIAlertController)popup.PresentedViewController).Message);
            Assert.IsNotType<PopupWindow>(UIApplication.SharedApplication.KeyWindow);

            grid.GridView.SelectItem(NSIndexPath.FromItemSection(0, 0), false, UICollectionViewScrollPosition.None);
            Show(out choose);
            choose(2);
            Assert.IsNotType<PopupWindow>(UIApplication.SharedApplication.KeyWindow);
            ((UIAlertController)popup.PresentedViewController).Actions[1].Tap();
            Assert.Equal(new[] { "t2" }, Shown(grid));
        }
    }
}
