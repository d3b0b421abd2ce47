/*
 * Drives the screens a grid opens to choose or show something, using CoreScreenTests' grid, menu
 * and alert helpers in the collection's shared key window. Each test works through taps and button
 * presses. It reads results from the top of the navigation stack, the presented controller or the
 * popup screen. Tests that reach the bridge create a TestBridge. Those that pass the purchase
 * check set UIController.Purchased only inside try blocks whose finally clears it again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvviVio.Enumeration;
using EvviVio.Model.Screens;
using Foundation;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using ProgLib.Bridge;
using ProgLib.Controllers.Data;
using ProgLib.Controllers.Screen;
using ProgLib.Enumerations;
using ProgLib.Generic;
using ProgLib.Model;
using UIKit;
using ProgLib.Instruments;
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
        /// <summary>
        /// A fixed chart table: its Mask, X and Y, becomes the header of the saved chart data, and
        /// its one data row is 1, 2.
        /// </summary>
        class ChartTable : IXmlTable
        {
            public List<string> ColumnNames => new() { "x", "y" };
            public List<string> Mask => new() { "X", "Y" };
            public List<List<string>> Data => new() { new() { "1", "2" } };
        }

        [Fact]
        public void TheMailButtonsMenuMailsTheGridAsXlsOrPdfAndSavesTheChartsDataOnTheDeviceAndTheServer()
        {
            var grid = Grid(2, ButtonType.Send);
            var navigation = grid.NavigationController;
            // Asserts that the top of the navigation stack is a select screen listing the given
            // rows, and returns it for a tap.
            SelectScreenController Menu(string[] rows)
            {
                var menu = Assert.IsType<SelectScreenController>(navigation.TopViewController);
                Assert.Equal(rows, Shown(menu));
                return menu;
            }
            (byte[], string) Mail(int format)
            {
                // Each mail goes Send, then "Mail table", then a format by index (0 CSV, 1 XLS, 2
                // PDF), and hands back the one attachment's bytes and name.
                Press(grid, ButtonType.Send);
                TapRow(Menu(new[] { "Mail table" }), 0);
                TapRow(Menu(new[] { "CSV", "XLS", "PDF" }), format);
                RunUntil(() => grid.PresentedViewController != null);
                var mail = Assert.IsType<MessageUI.MFMailComposeViewController>(Presented(grid));
                var attachment = mail.Attachments.Single();
                return (attachment.Data.ToArray(), attachment.FileName);
            }
            var (xls, _) = Mail(1);
            // Read back with NPOI: the first sheet's row 2, first cell, holds t2, the last of the
            // grid's two rows.
            Assert.Equal("t2", new NPOI.HSSF.UserModel.HSSFWorkbook(new MemoryStream(xls)).GetSheetAt(0).GetRow(2).GetCell(0).StringCellValue);
            var (pdf, pdfName) = Mail(2);
            // A PDF file begins with the bytes "%PDF".
            Assert.Equal(("%PDF", "Table.pdf"), (System.Text.Encoding.ASCII.GetString(pdf, 0, 4), pdfName));
            // The export menu's one entry mails the grid as PDF.
            new ExportDataController(grid).ShowExportMenu();
            TapRow(Menu(new[] { "Memo..." }), 0);
            TapRow(Menu(new[] { "CSV", "XLS", "PDF" }), 0);
            RunUntil(() => grid.PresentedViewController != null);
            Assert.Equal("Table.pdf", Assert.IsType<MessageUI.MFMailComposeViewController>(Presented(grid)).Attachments.Single().FileName);

            using var folder = new Database.WorkingFolder();
            using var bridge = new TestBridge();
            // With the parent set to a table and chart data on the data controller, the Send menu
            // offers "Save chart data" instead of "Mail table".
            grid.Parent.Data = new EvviVio.Model.Bridges.Table();
            grid.DataController.ChartData = new ChartTable();
            Press(grid, ButtonType.Send);
            TapRow(Menu(new[] { "Save chart data" }), 0);
            TapRow(Menu(new[] { "CSV", "XLS", "PDF" }), 0);
            RunUntil(() => grid.PresentedViewController != null);
            var columns = Assert.IsType<ColumnSelectOrderScreenController>(Presented(grid));
            // Saving the column selection opens the file browser in the grid's popup, its name
            // field filled with "Table".
            Press(columns, ButtonType.Save);
            var browser = (FileBrowserScreenController)grid.PopupScreenController.ChildViewControllers.Single();
            var fileName = browser.View.Subviews.OfType<UITextField>().Single();
            Assert.Equal("Table", fileName.Text);
            fileName.Text = "chart";
            // The browser's one button saves under the typed name with a .csv extension, in
            // FileManager's home folder and in the bridge's folder.
            browser.View.Subviews.OfType<UIButton>().Single().SendActionForControlEvents(UIControlEvent.TouchUpInside);
            var local = Path.Combine(ProgLib.Instruments.FileManager.HomeDirectory.FullName, "chart.csv");
            RunUntil(() => File.Exists(Path.Combine(bridge.Folder, "chart.csv")));
            // Rows end in CRLF, and both copies hold the same text.
            Assert.Equal(("X,Y\r\n1,2\r\n", "X,Y\r\n1,2\r\n"), (File.ReadAllText(local), File.ReadAllText(Path.Combine(bridge.Folder, "chart.csv"))));
        }

        [Fact]
        public void TheColumnSelectionHandsTheChosenColumnsInOrderAndTheQueryStudioOpensWithAStatement()
        {
            var grid = new MainGridScreenController { Screen = new ScreenData { ButtonsType = new[] { ButtonType.Rows } }, DataController = new FileBrowserDataController { Rows = new List<object>() } };
            ShowInWindow(new UIViewController()).PushViewController(grid, false);
            List<string> saved = null;
            // The callback receives the chosen column names when the selection is saved.
            grid.ShowColumnSelection(names => saved = names);
            var columns = Assert.IsType<ColumnSelectOrderScreenController>(grid.PresentedViewController);
            var names = grid.DataController.ColumnNames;
            Assert.Equal(names, columns.TableView.VisibleCells.Select(c => c.TextLabel.Text));
            // Clearing the second column's value deselects it, so the saved list is every name but
            // index 1, in the original order.
            columns.Set(names[1], "");
            Press(columns, ButtonType.Save);
            Assert.Equal(names.Where((_, i) => i != 1), saved);
            Presented(grid);

            grid.ShowQueryStudio("SELECT name FROM people");
            // The studio is presented inside its own navigation controller, and its text arrives
            // after presentation, so the test waits for it.
            var query = Assert.IsType<QueryScreenController>(((UINavigationController)grid.PresentedViewController).TopViewController);
            RunUntil(() => query.QueryText != "");
            Assert.Equal("SELECT name FROM people", query.QueryText);
        }

        [Fact]
        public void TheSelectScreenListsItsRowsAndATapHandsThePickedRowToItsCaller()
        {
            var navigation = ShowInWindow(new UIViewController());
            var picked = new List<(string, int)>();
            // The handler gets both the row text and its index.
            var select = new SelectScreenController { Screen = new ScreenData { ButtonsType = new[] { ButtonType.Rows } }, Rows = new List<string> { "csv", "xls", "pdf" }, SelectHandler = (row, index) => picked.Add((row, index)) };
            navigation.PushViewController(select, false);
            Assert.Equal(new[] { "csv", "xls", "pdf" }, Shown(select));
            TapRow(select, 1);
            Assert.Equal(new[] { ("xls", 1) }, picked);
            // The select screen is gone from the stack after the pick, leaving only the root.
            Assert.Single(navigation.ViewControllers);
        }

        [Fact]
        public void MetroAndQueryResultsLoadTheirRowsSearchAndSendTheirRequestsBehindThePurchaseCheck()
        {
            var grid = Grid(0, ButtonType.Search);
            var metro = new MetroDataController { ScreenController = grid };
            // For an Output child the list holds List, Graph and Text, with only List flagged "1".
            metro.LoadData(new Parent { Child = new Identified { Type = (byte)ItemTypeEnum.Output } });
            Assert.Equal(new[] { ("List", "1"), ("Graph", "0"), ("Text", "0") }, metro.Rows.Cast<Metro>().Select(m => (m.Name, m.Flag)));
            // Row 1 is Graph; without the purchase the tap only asks the user to touch the store
            // button.
            metro.TapOnDisclosure(1);
            Assert.Equal(EvviVio.Messages.Resources.pleaseTouchStoreButton, Alert());

            var results = new QueryResultDataController { ScreenController = grid };
            results.ChartTouched();
            Assert.Equal(EvviVio.Messages.Resources.pleaseTouchStoreButton, Alert());

            // Behind the check, the row's scripts go to the bridge, which runs none: its answer is shown.
            // The query results are the rows of the event's results in the session's database.
            using var bridge = new TestBridge(("test.db", "CREATE TABLE results (R_Event INTEGER, Name TEXT); INSERT INTO results VALUES (5, 'a'), (6, 'b'), (5, 'c');"));
            grid.Session["DatabaseName"] = "test.db";
            try
            {
                // The test buys the set itself: the tests begin behind the purchase check.
                UIController.Purchased = true;
                // Event Id 7 and ChdId 12 feed the graph's script sent below.
                metro.LoadedParent = new LoadedParent { Event = new Identified { Id = 7, ChdId = 12, Child = new Identified() } };
                metro.TapOnDisclosure(1);
                // The bridge answers that it has no MCMRequest method, and that answer is the
                // alert's text.
                Assert.Equal("The bridge has no method MCMRequest.", Alert());
                // The graph row's script goes out whole, its call closed (to a bridge that records it).
                var sent = new List<string>();
                // A bare ASP.NET app on port 0, so the system picks a free port. It records the
                // second parameter of each posted JSON body and answers with an empty object.
                using var recorder = WebApplication.Create(new[] { "--urls", "http://127.0.0.1:0" });
                recorder.MapPost("/{**path}", async (HttpContext context) => { sent.Add(JObject.Parse(await new StreamReader(context.Request.Body).ReadToEndAsync())["Parameters"][1].ToString()); return "{}"; });
                recorder.StartAsync().Wait();
                // BridgeCaller.UrlBridge is static: calls go to the recorder until it is pointed
                // back at the TestBridge.
                BridgeCaller.UrlBridge = recorder.Urls.First();
                metro.TapOnDisclosure(1);
                Alert();
                BridgeCaller.UrlBridge = bridge.Server.Urls.First();
                // Traced: ChdId 12 follows "Graph", and the event Id 7 names the file
                // WpCategory/7.txt; the call ends with its closing parenthesis.
                Assert.Equal("Graph 12(1,,,\"graph\",\"WpCategory/7.txt\")", sent.Last());

                // Only results whose R_Event is 5 are loaded: a and c, not b.
                results.LoadData(new Parent { Event = new Identified { Id = 5 } });
                Assert.Equal(new[] { "a", "c" }, results.Rows.Cast<IDictionary<string, object>>().Select(row => row["Name"]));
                grid.Screen.LocalDataSource = true;
                // With a local data source, Search puts the cursor in the grid's search bar.
                results.SearchTouched(grid.Toolbar.Buttons.Single(b => b.ButtonType == ButtonType.Search));
                Assert.True(grid.SearchBar.IsFirstResponder);
            }
            finally
            {
                UIController.Purchased = false;
            }
        }

        [Fact]
        public void TheRemoteFileBrowserListsTheBridgesFolderOpensAnEntryOnceBoughtAndStaysOnHome()
        {
            using var bridge = new TestBridge();
            File.WriteAllText(Path.Combine(bridge.Folder, "a.txt"), "a");
            Directory.CreateDirectory(Path.Combine(bridge.Folder, "docs"));
            try
            {
                var grid = Grid(0);
                grid.ShowRemoteFileBrowser(FileBrowserType.Save, "Table", "", info => { }, "Server");
                var browser = Assert.IsType<RemoteFileBrowserScreenController>(grid.PopupScreenController.ChildViewControllers.Single());
                RunUntil(() => browser.Count > 0);
                // The folder docs is listed ahead of the file a.txt.
                Assert.Equal(new[] { "docs", "a.txt" }, browser.GridView.ViewData.Cast<IDictionary<string, object>>().Select(row => row["Name"]));
                browser.tapOnDisclosure(1);
                // Opening an entry is gated on the purchase.
                Assert.Equal(EvviVio.Messages.Resources.pleaseTouchStoreButton, Alert());
                UIController.Purchased = true;
                browser.tapOnDisclosure(1);
                var entry = Assert.IsType<RowDetailScreenController>(browser.PresentedViewController);
                Assert.Equal("a.txt", entry.EntryFields.Single(f => f.ModelField == "Name").Value);
                browser.DataController.HomeTouched();
                // Home, pressed while already at the home folder, leaves the browser's popup open.
                Assert.False(grid.PopupScreenController.PopWindow.Hidden);
            }
            finally
            {
                UIController.Purchased = false;
            }
        }

        [Fact]
        public void APreviewShowsItsFileInAPopupOrSaysTheFileIsNotThere()
        {
            var grid = Grid(0);
            PreviewScreenController.New("nowhere.pdf", grid);
            // A missing path gives the fileNotFound alert and no preview.
            Assert.Equal(EvviVio.Messages.Resources.fileNotFound, Alert());

            var file = Path.GetTempFileName();
            try
            {
                PreviewScreenController.New(file, grid);
                // An existing file's preview is added as the one child of the key window's root.
                // It is titled with the file name and points at the file's URI.
                var preview = Assert.IsType<PreviewScreenController>(UIApplication.SharedApplication.KeyWindow.RootViewController.ChildViewControllers.Single());
                Assert.Equal((Path.GetFileName(file), new Uri(file).AbsoluteUri), (preview.CurrentPreviewItem.ItemTitle, preview.CurrentPreviewItem.ItemUrl.AbsoluteString));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ATappedRowsDetailListsItsValuesAndItsSendMenuSavesThemAsAFile()
        {
            var grid = Grid(2);
            TapRow(grid, 1);
            var detail = Assert.IsType<RowDetailScreenController>(grid.PresentedViewController);
            // Each value is the label text of its cell's first content subview; the Name cell
            // holds t2, the tapped row 1.
            Assert.Equal(new[] { "t2" }, detail.TableView.VisibleCells.Where(c => c.TextLabel.Text == "Name").Select(c => ((UILabel)c.ContentView.Subviews[0]).Text));

            using (new Database.WorkingFolder())
            {
                var file = Path.Combine(ProgLib.Instruments.FileManager.HomeDirectory.FullName, "row.csv");
                // Deleted first so the first save meets no file of that name.
                File.Delete(file);
                void Save()
                {
                    Press(detail, ButtonType.Send);
                    var menu = Assert.IsType<SelectScreenController>(grid.NavigationController.TopViewController);
                    Assert.Equal(new[] { "CSV file", "Excel file", "PDF file" }, Shown(menu));
                    TapRow(menu, 0);
                    // Row 0 of the second menu is taken as well, before the column selection
                    // appears.
                    TapRow((SelectScreenController)grid.NavigationController.TopViewController, 0);
                    RunUntil(() => grid.PresentedViewController is ColumnSelectOrderScreenController);
                    Press((DetailScreenController)Presented(grid), ButtonType.Save);
                    var browser = (FileBrowserScreenController)grid.PopupScreenController.ChildViewControllers.Single();
                    browser.View.Subviews.OfType<UITextField>().Single().Text = "row";
                    browser.View.Subviews.OfType<UIButton>().Single().SendActionForControlEvents(UIControlEvent.TouchUpInside);
                }
                Save();
                var lines = File.ReadAllLines(file);
                // The saved row is written as Property,Value pairs, a header line first.
                Assert.Equal("Property,Value", lines[0]);
                Assert.Contains("Name,t2", lines);
                // A name already taken is not written over: the row goes to the upload menu.
                Save();
                Assert.Equal(new[] { "row.csv" }, Shown((SelectScreenController)grid.NavigationController.TopViewController));
            }
        }

        [Fact]
        public void TheAddEditDeleteMenuReachesItsGridsHandlersAndClosesOnEachChoice()
        {
            var grid = Grid(2);
            grid.Screen.Addable = grid.Screen.Editable = true;
            string[] Show(int item)
            {
                // Each call opens a new menu, picks one item and checks that the popup window has
                // closed.
                new PopupAddEditDelete(grid).ShowAt(grid.View);
                var items = MenuItems(out var choose);
                choose(item);
                Assert.IsNotType<PopupWindow>(UIApplication.SharedApplication.KeyWindow);
                return items;
            }
            Assert.Equal(new[] { "Add", "Edit", "Delete" }, Show(0));
            Assert.IsType<DetailScreenController>(Presented(grid));
            Show(1);
            // With nothing selected, Edit shows two messages joined by a comma in one alert.
            Assert.Equal("This set cannot be edited,None of this set's form fields can be edited.", Alert());

            Select(grid, 0);
            Show(2);
            // Alert(1) answers the delete prompt, after which only t2 is left of the two rows.
            Alert(1);
            Assert.Equal(new[] { "t2" }, Shown(grid));
        }
    }
}
