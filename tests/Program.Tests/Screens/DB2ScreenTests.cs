/*
 * Drives the program from its first screen into the tables of a bridge-served database and checks
 * the grids, detail screen, table designer popup and menus that follow. Each test builds a fresh
 * TestBridge with two databases and starts the program pointed at its port, so the first screen
 * lists them. Open taps a database row with the purchase flag raised only for that tap, then waits
 * for either a pushed screen or a presented alert. The tests then tap rows, press toolbar buttons
 * and pick menu items through the shared CoreScreenTests helpers, using RunUntil wherever the
 * result arrives later. Dispose closes the bridge before the working folder's own cleanup runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvviVio.Enumeration;
using EvviVio.Model.Database;
using EvviVio.Model.Gui;
using Foundation;
using ProgLib.Controllers.Screen;
using ProgLib.DB2;
using ProgLib.Generic;
using ProgLib.Instruments;
using Program.Tests.Start;
using UIKit;
using Xunit;
using static Program.Tests.Screens.CoreScreenTests;

namespace Program.Tests.Screens
{
    /// <summary>
    /// DB2 after the first screen, and the menus it shows, on the host's stand-in; they share the
    /// application's key window with the other tests of this collection.
    /// </summary>
    [Collection("CurrentDirectory")]
    public class DB2ScreenTests : Database.WorkingFolder, IDisposable
    {
        /// <summary>
        /// sales.db holds people with two rows and an empty things table, and empty.db is created
        /// from an empty script; the expected lists below depend on this content, e.g. the tables
        /// grid of sales.db shows "people", "things".
        /// </summary>
        readonly TestBridge bridge = new TestBridge(("sales.db", "CREATE TABLE people (id INTEGER, name TEXT); INSERT INTO people VALUES (1, 'ann'), (2, 'bob'); CREATE TABLE things (id INTEGER);"), ("empty.db", ""));
        /// <summary>The first screen of the started program: the bridge's databases.</summary>
        readonly MainGridScreenController databases;

        /// <summary>
        /// The program started on the bridge stand-in with the databases sales.db (people, things)
        /// and empty.db, its first screen listing them.
        /// </summary>
        public DB2ScreenTests()
        {
            // The start configuration registers one bridge at the loopback address on the
            // TestBridge's port, so the first screen lists exactly the two databases above.
            databases = StartTests.FirstScreen(StartTests.Start(database => database.Bridges.Add(new Bridge { LocalIP = "127.0.0.1", Port = bridge.Port })));
        }

        /// <summary>
        /// Declared with new and reached through the re-listed IDisposable, so xUnit's call lands
        /// here rather than on the base Dispose alone.
        /// </summary>
        public new void Dispose()
        {
            bridge.Dispose();
            // The base cleanup runs last, after the bridge has stopped.
            base.Dispose();
        }

        /// <summary>
        /// A tap on the database's row of the first screen, bought: the tap stays behind the
        /// purchase check (StartTests shows it refused), so the test buys the set itself.
        /// </summary>
        MainGridScreenController Open(string database)
        {
            // The finally resets the flag even if the tap throws, so later tests again see
            // purchases refused.
            UIController.Purchased = true;
            try
            {
                // The row is found by the database's name among the captions the first screen
                // shows.
                TapRow(databases, Array.IndexOf(Shown(databases), database));
            }
            finally
            {
                UIController.Purchased = false;
            }
            // Either a screen is pushed over the first screen or an alert is presented on the
            // window's root; empty.db takes the second path, so the first screen stays on top and
            // is what Open returns.
            RunUntil(() => databases.NavigationController.TopViewController != databases || UIApplication.SharedApplication.KeyWindow.RootViewController.PresentedViewController != null);
            // The as cast yields null when the top screen is not a MainGridScreenController.
            return databases.NavigationController.TopViewController as MainGridScreenController;
        }

        [Fact]
        public void ADatabasesRowOpensItsTablesInAGridTitledWithItOrSaysTheDatabaseIsEmpty()
        {
            var tables = Open("sales.db");
            Assert.IsType<DB2BridgeDataController>(tables.DataController);
            Assert.Equal("sales.db", tables.Title);
            Assert.Equal(new[] { "people", "things" }, Shown(tables));

            // Popping back without animation lets the next Open start from the first screen again.
            databases.NavigationController.PopViewController(false);
            // Assert.Same shows that an empty database pushes nothing and only raises the alert
            // checked next.
            Assert.Same(databases, Open("empty.db"));
            Assert.Equal("No data found", Alert());
        }

        [Fact]
        public void ATablesRowOpensItsRowsInTheDB2DetailTitledByItsParentOrShowsTheError()
        {
            var tables = Open("sales.db");
            TapRow(tables, 0);
            var detail = Assert.IsType<DB2DetailScreenController>(tables.NavigationController.TopViewController);
            // The title is filled in only once the rows have been loaded, so the test waits for
            // it.
            RunUntil(() => detail.Title != null);
            Assert.Equal("DatabaseTable: people", detail.Title);
            // Each row shows its column values joined by ", ", e.g. id 1 and name ann give "1,
            // ann".
            Assert.Equal(new[] { "1, ann", "2, bob" }, detail.TableView.VisibleCells.Select(c => c.TextLabel.Text));
            // Another screen over it and gone again, the detail still shows its rows.
            tables.NavigationController.PushViewController(new UIViewController(), false);
            tables.NavigationController.PopViewController(false);
            Assert.Equal(2, detail.TableView.VisibleCells.Length);
            Assert.False(detail.View.Subviews.OfType<Syncfusion.SfBusyIndicator.iOS.SFBusyIndicator>().Single().IsVisible);
            // The table's rows are no row of the tables grid: Save hands it nothing.
            detail.Save();
            Assert.Equal(2, tables.DataController.Rows.Count);

            tables.NavigationController.PopViewController(false);
            // Dropping things on the bridge after the grid listed it leaves the second row stale,
            // so tapping it reaches the bridge and comes back with its error.
            bridge.Sql("sales.db", "DROP TABLE things");
            TapRow(tables, 1);
            // The error alert may be presented either on the navigation controller or on the
            // window's root, so both are watched.
            RunUntil(() => tables.NavigationController.PresentedViewController != null || UIApplication.SharedApplication.KeyWindow.RootViewController.PresentedViewController != null);
            Assert.Contains("no such table: things", Alert());
        }

        [Fact]
        public void TheQueryControllerMakesItsOwnScriptResponse()
        {
            // A fresh controller with no bridge behind it; the callback has already run by the
            // time the next line reads the response.
            var query = new DB2QueryDataController();
            ProgLib.Model.BridgeResponse handed = null;
            query.ExecuteQuery(new EvviVio.Model.Details.Query { QueryText = "UPDATE people SET name = 'cy'" }, response => handed = response);
            // The response carries a dictionary whose "Result" array holds exactly one method
            // dictionary, the query text under the empty key and Method 0.
            var method = (ProgLib.Model.BDictionary)((ProgLib.Model.BArray)((ProgLib.Model.BDictionary)handed.ResultObject)["Result"]).Single();
            Assert.Equal(("UPDATE people SET name = 'cy'", 0), (method[""], Convert.ToInt32(method["Method"])));
            // A QueryText call leaves AllBridgeMethods null; only the NonQuery call below fills
            // it, even with a null callback.
            Assert.Null(query.AllBridgeMethods);
            query.ExecuteQuery(new EvviVio.Model.Details.Query { NonQuery = "DELETE FROM people" }, null);
            Assert.Equal("DELETE FROM people", query.AllBridgeMethods.Single()[""]);
            Assert.Equal("Script", query.ResultDictionary[ProgLib.Enumeration.Constants.OperationType]);
        }

        [Fact]
        public void AddOpensTheTableDesignerInAPopupOnEitherEditionAndItsSaveCreatesTheTableThatRefreshLists()
        {
            var tables = Open("sales.db");
            var window = UIApplication.SharedApplication.KeyWindow;
            (PopupScreenController, TableDesignScreenController) Designer()
            {
                Press(tables, ButtonType.Add);
                var popup = (PopupScreenController)UIApplication.SharedApplication.KeyWindow.RootViewController;
                var designer = (TableDesignScreenController)((UINavigationController)popup.ChildViewControllers.Single()).TopViewController;
                _ = designer.View;
                return (popup, designer);
            }
            // Without the plus edition the designer still opens, and dismissing it hands the
            // original key window back.
            Designer().Item1.DismissPopover();
            Assert.Same(window, UIApplication.SharedApplication.KeyWindow);
            // The finally restores the default edition for the other tests.
            ProgLib.Session.MetaSingleton.Instance.IsPlus = true;
            try
            {
                var (popup, designer) = Designer();
                Assert.Equal(ActionSet.Caption.Add, designer.ActionSet.CaptionType);
                // Saving with no columns defined comes back from the bridge as a syntax error
                // alert over the popup.
                Press(designer, ButtonType.Save);
                RunUntil(() => popup.PresentedViewController != null);
                Assert.Contains("syntax error", Alert());
                // Setting Text alone raises no event, so EditingChanged is sent for the screen to
                // pick up the value.
                void Type(UITextField field, string text) { field.Text = text; field.SendActionForControlEvents(UIControlEvent.EditingChanged); }
                Press(designer, ButtonType.Add);
                var detail = (DetailScreenController)designer.PresentedViewController;
                // The second subview of each cell's content is its text field; the first cell is
                // the name and the second the type.
                var fields = detail.TableView.VisibleCells.Select(c => (UITextField)c.ContentView.Subviews[1]).ToList();
                Type(fields[0], "id");
                Type(fields[1], "INTEGER");
                Press(detail, ButtonType.Save);
                // Saving the column detail adds it to the designer's list by name.
                Assert.Equal(new[] { "id" }, Shown(designer));
                Type(designer.Table, "orders");
                Press(designer, ButtonType.Save);
                // Creating the table hides the popup's window.
                RunUntil(() => popup.PopWindow.Hidden);
                Assert.True(popup.PopWindow.Hidden);
            }
            finally
            {
                ProgLib.Session.MetaSingleton.Instance.IsPlus = false;
            }
            // The grid does not update on its own; only Refresh lists the new table, expected in
            // alphabetical order.
            Press(tables, ButtonType.Refresh);
            RunUntil(() => Shown(tables).Length == 3);
            Assert.Equal(new[] { "orders", "people", "things" }, Shown(tables));
        }

        [Fact]
        public void DeleteDropsTheSelectedTableAndLeavesTheSelectionAtItsPlace()
        {
            var tables = Open("sales.db");
            // Selects the first item, people, before Delete.
            tables.GridView.SelectItem(NSIndexPath.FromItemSection(0, 0), false, UICollectionViewScrollPosition.None);
            Press(tables, ButtonType.Delete);
            // Waits for both the shrunken list and a selection, since the selection is set again
            // after the reload.
            RunUntil(() => Shown(tables).SequenceEqual(new[] { "things" }) && tables.GridView.SelectedItem<object>() != null);
            Assert.Equal(new[] { "things" }, Shown(tables));
            // The selection stays at index 0, which now holds things.
            Assert.Equal("things", tables.GridView.SelectedItem<EvviVio.Model.Bridges.Table>().Name);
            Press(tables, ButtonType.Refresh);
            // Refresh reloads the grid and clears the selection.
            RunUntil(() => tables.GridView.SelectedItem<object>() == null);
            Assert.Equal(new[] { "things" }, Shown(tables));
        }

        [Fact]
        public void TheTableMenusListTheirItemsByTheParentAndEachChoiceReachesItsHandlerAndGivesTheKeyWindowBack()
        {
            var tables = Open("sales.db");
            var controller = (DB2BridgeDataController)tables.DataController;
            var window = UIApplication.SharedApplication.KeyWindow;
            // Presses the button, checks the menu's captions in order and returns the chooser,
            // which takes an item's index.
            Action<int> Menu(ButtonType button, params string[] items)
            {
                Press(tables, button);
                Assert.Equal(items, MenuItems(out var choose));
                return choose;
            }
            var tableMenu = new[] { "Add", "Edit", "Delete", "Cancel" };

            // Index 1 is Edit; on this set it shows the read-only alert instead of a popup, and
            // the key window is unchanged.
            Menu(ButtonType.AddEditDelete, tableMenu)(1);
            Assert.Same(window, UIApplication.SharedApplication.KeyWindow);
            Assert.Equal("This set cannot be edited,You cannot save changes that you make to this set.", Alert());
            // Index 0 is Add, which opens the table designer in a popup.
            Menu(ButtonType.AddEditDelete, tableMenu)(0);
            var popup = (PopupScreenController)UIApplication.SharedApplication.KeyWindow.RootViewController;
            Assert.IsType<TableDesignScreenController>(((UINavigationController)popup.ChildViewControllers.Single()).TopViewController);
            popup.DismissPopover();
            // Index 3 is Cancel, which only closes the menu and hands the key window back.
            Menu(ButtonType.AddEditDelete, tableMenu)(3);
            Assert.Same(window, UIApplication.SharedApplication.KeyWindow);

            // The tables menu's choice shows the tables again, the one chosen selected, which the
            // table menu's Delete drops.
            Menu(ButtonType.Database, "people", "things")(1);
            // Choosing things (index 1) reloads the tables and selects it, so the test waits for
            // the selection.
            RunUntil(() => tables.GridView.SelectedItem<object>() != null);
            Assert.Equal(new[] { "people", "things" }, Shown(tables));
            Assert.Equal("things", tables.GridView.SelectedItem<EvviVio.Model.Bridges.Table>().Name);
            Press(tables, ButtonType.Database);
            ((VerticalMenuScreenController)UIApplication.SharedApplication.KeyWindow.RootViewController.ChildViewControllers.Single()).PopupItems[0].IsEnabled = false;
            MenuItems(out var choose);
            choose(0);
            Assert.Equal("Create definition", Alert());
            // Index 2 is Delete, which drops the selected things and leaves people.
            Menu(ButtonType.AddEditDelete, tableMenu)(2);
            RunUntil(() => Shown(tables).Length == 1);
            Assert.Equal(new[] { "people" }, Shown(tables));

            // A table's parent lists Script, which nothing but its action set allows.
            controller.SelectedParentItem.Method = "Select";
            controller.CurrentScript = "SELECT name FROM people ORDER BY id";
            tables.ActionSet.BridgeScript = true;
            Menu(ButtonType.AddEditDelete, "Add", "Edit", "Delete", "Script", "Cancel")(3);
            RunUntil(() => tables.PopupScreenController != null);
            // The script's rows show in a popup table titled with it, with no toolbar.
            var script = (GridScreenController)tables.PopupScreenController.ChildViewControllers.Single();
            Assert.Equal((controller.CurrentScript, false), (script.Title, script.HasToolbar));
            // Each row is a dictionary keyed by column name, here only "name" in id order.
            Assert.Equal(new object[] { "ann", "bob" }, script.DataController.Rows.Cast<IDictionary<string, object>>().Select(r => r["name"]));
        }
    }
}
