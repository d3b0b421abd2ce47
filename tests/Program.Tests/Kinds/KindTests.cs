/*
 * Runs the MySQL, PostgreSQL, Access and MongoDB screens end to end against a TestBridge that each
 * test builds from two SQLite scripts: a "database" holding the server list and a shop.db with two
 * tables. Start and Show place a screen as the root of a navigation controller in a new key
 * window. Tap and Open build on Start to select the listed server and wait for the tables grid the
 * kind pushes. Tests walk forward from that grid, then break a database through bridge.Sql to
 * check that SQLite's error text reaches an alert.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using EvviVio.Model.Details;
using EvviVio.Model.Screens;
using Foundation;
using ProgLib;
using ProgLib.Access;
using ProgLib.Controllers.Data;
using ProgLib.Controllers.Detail;
using ProgLib.Controllers.Screen;
using ProgLib.Controls;
using ProgLib.Generic;
using ProgLib.Model;
using ProgLib.MongoDB;
using ProgLib.MySql;
using ProgLib.PostgreSql;
using UIKit;
using Xunit;
using static Program.Tests.Screens.CoreScreenTests;

namespace Program.Tests.Kinds
{
    /// <summary>
    /// The MySQL, PostgreSQL, Access and MongoDB screens, started as a sibling app starts them, on
    /// the bridge stand-in with a server list ("database", table servers) and a database (shop.db).
    /// </summary>
    [Collection("CurrentDirectory")]
    public class KindTests : IDisposable
    {
        /// <summary>
        /// Each pair names a database the bridge serves and the SQL it is created with. The one
        /// server row points at shop.db, and people is the only table with rows.
        /// </summary>
        readonly TestBridge bridge = new TestBridge(
            ("database", "CREATE TABLE servers (name TEXT, host TEXT, port INTEGER, username TEXT, password TEXT, database TEXT, serverType INTEGER);"
                + "INSERT INTO servers VALUES ('local', '127.0.0.1', 3306, 'me', 'pw', 'shop.db', 1)"),
            ("shop.db", "CREATE TABLE people (id INTEGER, name TEXT); CREATE TABLE orders (id INTEGER); INSERT INTO people VALUES (1, 'ann'), (2, 'bob')"));

        /// <summary>
        /// xUnit disposes the class after each test, so every test gets its own bridge and
        /// databases.
        /// </summary>
        public void Dispose() => bridge.Dispose();

        /// <summary>A kind's first screen, as its app's start shows it in the key window.</summary>
        static MainGridScreenController Start(BridgeScreenData screen, Type dataController)
        {
            screen.DataController = dataController;
            // Every kind here starts with the same three toolbar buttons.
            screen.ButtonsType = new[] { EvviVio.Enumeration.ButtonType.Rows, EvviVio.Enumeration.ButtonType.Refresh, EvviVio.Enumeration.ButtonType.Query };
            return Show(new MainGridScreenController { Screen = screen });
        }

        static T Show<T>(T screen) where T : UIViewController
        {
            var window = new UIWindow(UIScreen.MainScreen.Bounds) { RootViewController = new UINavigationController(screen) };
            // A new window and application delegate are made on each call, so the screen shown
            // last is the one in the key window.
            UIApplication.SharedApplication.Delegate = new ProgLibApplication { Window = window, Theme = new ProgLib.Instruments.Theme() };
            window.MakeKeyAndVisible();
            return screen;
        }

        /// <summary>
        /// Reads one named field from each row the grid shows, through the screen's data
        /// controller's ValueOf.
        /// </summary>
        static IEnumerable<object> Column(BaseScreenController screen, string name) =>
            ((GridScreenController)screen).GridView.ViewData.Cast<object>().Select(row => screen.DataController.ValueOf(row, name));

        [Fact]
        public void EachKindsFirstScreenListsTheServersItsLoadDataAsksTheBridgeForOrShowsTheError()
        {
            foreach (var (screen, type) in new (BridgeScreenData, Type)[] { (new MySqlBridgeScreenData(), typeof(MySqlServerDataController)), (new MongoDBBridgeScreenData(), typeof(MongoDBDataController)) })
            {
                var grid = Start(screen, type);
                // ViewData is null until the rows are shown, so the test waits on that before
                // reading them.
                RunUntil(() => grid.GridView.ViewData != null);
                Assert.Equal(new object[] { "local" }, Column(grid, "name"));
                Assert.Equal(new object[] { "shop.db" }, Column(grid, "database"));
            }
            // PostgreSQL's and Access's LoadData ask for nothing.
            Assert.Null(Start(new PostgreSqlBridgeScreenData(), typeof(PostgreSqlServerDataController)).DataController.Rows);
            Assert.Null(Start(new AccessBridgeScreenData(), typeof(AccessDataController)).DataController.Rows);

            // With the table gone, the same start shows SQLite's error text in an alert instead of
            // a server list.
            bridge.Sql("database", "DROP TABLE servers");
            Start(new MySqlBridgeScreenData(), typeof(MySqlServerDataController));
            Assert.Contains("no such table: servers", AlertShown());
        }

        /// <summary>A tap on the first screen's listed server, the set bought (the purchase check passed).</summary>
        static MainGridScreenController Tap(BridgeScreenData screen, Type dataController)
        {
            var grid = Start(screen, dataController);
            RunUntil(() => grid.GridView.ViewData != null);
            // Item 0 of section 0 is the single server row, "local".
            var path = NSIndexPath.FromItemSection(0, 0);
            grid.GridView.SelectItem(path, false, UICollectionViewScrollPosition.None);
            // Purchased is static and shared. It is set only around the delegate call, which
            // stands for a tap on the selected item, so other tests still start behind the
            // purchase check.
            ProgLib.Instruments.UIController.Purchased = true;
            try
            {
                ((UICollectionViewDelegateFlowLayout)grid.GridView.Delegate).ItemSelected(grid.GridView, path);
            }
            finally
            {
                ProgLib.Instruments.UIController.Purchased = false;
            }
            return grid;
        }

        /// <summary>The tables grid the kind's GetToken opens for the tapped server.</summary>
        static GridScreenController Open(BridgeScreenData screen, Type dataController)
        {
            var grid = Tap(screen, dataController);
            // The kind pushes the tables grid on top of the server grid, leaving two controllers
            // on the stack.
            RunUntil(() => grid.NavigationController.ViewControllers.Length == 2);
            var tables = (GridScreenController)grid.NavigationController.TopViewController;
            RunUntil(() => tables.GridView.ViewData != null);
            return tables;
        }

        [Fact]
        public void ATapOnAServerOpensItsDatabaseTablesInAGridWithTheKindsBridgeDataControllerOrShowsTheError()
        {
            foreach (var (screen, type, bridgeType) in new (BridgeScreenData, Type, Type)[] { (new MySqlBridgeScreenData(), typeof(MySqlServerDataController), typeof(MySqlBridgeDataController)),
                (new MongoDBBridgeScreenData(), typeof(MongoDBDataController), typeof(MongoDBBridgeDataController)) })
            {
                var tables = Open(screen, type);
                Assert.IsType(bridgeType, tables.DataController);
                // Tables come back sorted by name, orders before people, and the grid's title is
                // the server's database name.
                Assert.Equal(new object[] { "orders", "people" }, Column(tables, "Name"));
                Assert.Equal("shop.db", tables.Title);
            }
            // Pointing the server at a missing file makes the open fail, reported by SQLite as
            // "unable to open database file".
            bridge.Sql("database", "UPDATE servers SET database = 'none.db'");
            Tap(new MySqlBridgeScreenData(), typeof(MySqlServerDataController));
            Assert.Contains("unable to open database file", AlertShown());
        }

        [Fact]
        public void ATablesRowOpensItsRowsInTheKindsDetailScreenOrShowsTheError()
        {
            foreach (var (screen, type, detailType) in new (BridgeScreenData, Type, Type)[] { (new MySqlBridgeScreenData(), typeof(MySqlServerDataController), typeof(MySqlDetailScreenController)),
                (new MongoDBBridgeScreenData(), typeof(MongoDBDataController), typeof(MongoDBDetailScreenController)) })
            {
                var tables = Open(screen, type);
                // Row 1 is people, the second name in the sorted list.
                tables.tapOnDisclosure(1);
                var detail = (DetailScreenController)tables.NavigationController.TopViewController;
                Assert.IsType(detailType, detail);
                RunUntil(() => detail.Title != null);
                Assert.Equal("DatabaseTable: people", detail.Title);
                // Each row is one cell with its values joined by ", ": (1, 'ann') shows as "1,
                // ann".
                Assert.Equal(new[] { "1, ann", "2, bob" }, detail.TableView.VisibleCells.Select(c => c.TextLabel.Text));
            }
            var mysql = Open(new MySqlBridgeScreenData(), typeof(MySqlServerDataController));
            // PostgreSQL's GetToken opens nothing as written; its bridge data controller on a tables grid opens a table.
            var postgreSql = new PostgreSqlBridgeDataController { ScreenController = mysql };
            // The new controller takes the MySQL controller's response and selected parent, so it
            // sees the table list the grid already shows.
            postgreSql.SetResponse(((TableDataController)mysql.DataController).Response, ((TableDataController)mysql.DataController).SelectedParentItem, CommandType.Access);
            mysql.DataController = postgreSql;
            mysql.tapOnDisclosure(1);
            var rows = Assert.IsType<PostgreSqlDetailScreenController>(mysql.NavigationController.TopViewController);
            RunUntil(() => rows.Title != null);
            Assert.Equal(new[] { "1, ann", "2, bob" }, rows.TableView.VisibleCells.Select(c => c.TextLabel.Text));
            mysql.NavigationController.PopViewController(false);
            // Back on the tables grid, row 0 is orders; dropping it first makes the tap below meet
            // the error.
            bridge.Sql("shop.db", "DROP TABLE orders");
            mysql.tapOnDisclosure(0);
            Assert.Contains("no such table: orders", AlertShown());
        }

        [Fact]
        public async Task EachKindsQueryDataControllerRunsTheQueryOnTheBridgeAndHandsBackTheAnswer()
        {
            foreach (var controller in new QueryDataController[] { new MySqlQueryDataController(), new PostgreSqlQueryDataController(), new AccessQueryDataController(), new MongoDBQueryDataController() })
            {
                // Each kind's query controller gets a fresh screen whose session names shop.db as
                // the database to query.
                var screen = Show(new QueryScreenController());
                screen.Session["DatabaseName"] = "shop.db";
                controller.ScreenController = screen;
                var answer = new TaskCompletionSource<BridgeResponse>();
                // The answer comes through the callback. Completing a TaskCompletionSource with it
                // lets the test await it, bounded to 30 seconds so a lost answer fails instead of
                // hanging.
                controller.ExecuteQuery(new Query { QueryText = "SELECT name FROM people WHERE id = 2" }, answer.SetResult);
                // The query picks id 2, whose name is bob.
                Assert.Equal("bob", (await answer.Task.WaitAsync(TimeSpan.FromSeconds(30))).Data.ToString());
            }
        }

        [Fact]
        public void TheAccessGridAddsTheTypedNameAsANewMasterFileAndSendsItThroughTheDetailScreensDataController()
        {
            var opener = Start(new AccessBridgeScreenData(), typeof(AccessDataController));
            // The presented detail screen, with its own AccessBridgeDataController, is the one the
            // new file is sent through.
            opener.PresentViewController(new DetailScreenController { Data = new EvviVio.Model.Gui.FileInfo(), DataController = new AccessBridgeDataController() }, false, null);
            // A second grid of the same kind is pushed on top, and it takes the name to add from
            // its search bar.
            var files = new MainGridScreenController { Screen = new AccessBridgeScreenData { DataController = typeof(AccessDataController), ButtonsType = opener.Screen.ButtonsType } };
            opener.NavigationController.PushViewController(files, false);
            files.SearchBar.Text = "My Sales";
            ((TableDataController)files.DataController).AddRow();
            var file = Assert.IsType<EvviVio.Model.Gui.FileInfo>(Assert.Single(files.Data));
            // The file name comes from the typed name: "My Sales" loses its space and is
            // lowercased to "mysales", then ".master" is added.
            Assert.Equal(("My Sales", "mysales.master"), (file.Name, file.File));
            Assert.Equal((1, ControllerState.Add), (files.dataBinder.ActiveRow, files.ControllerState));
            // The test waits until the file shows up in the bridge's folder.
            RunUntil(() => File.Exists(Path.Combine(bridge.Folder, "mysales.master")));
            Assert.True(File.Exists(Path.Combine(bridge.Folder, "mysales.master")));
        }

        [Fact]
        public void OnAnAccessDetailScreenFiltersSortsAndFormFieldsListItsEntriesAndAddRowInsertsAfterTheActiveOne()
        {
            // Each key is "table.column" and each value a JSON object naming the column and, for
            // filters and sorts, an operator and direction. IsCipher marks the entry whose value
            // is masked in the form.
            var access = Show(new AccessDetailScreenController { Entries = new List<AccessField> {
                new() { Key = "Order.id", Value = "{ \"Column\": \"id\", \"Operator\": \">\", \"Ascending\": true }" },
                new() { Key = "Order.pin", Value = "{ \"Column\": \"pin\", \"Operator\": \"=\" }", IsCipher = true },
                new() { Key = "Person.name", Value = "{ \"Column\": \"name\" }" } } });
            var filters = new FilterDataController { ScreenController = access };
            filters.LoadData(null);
            // One filter per stored entry, in entry order.
            Assert.Equal(new[] { "id", "pin", "name" }, filters.DataBinder.DataCollection.Cast<EvviVio.Model.Bridges.Filter>().Select(f => f.Column));
            filters.ActiveRow = 0;
            // With row 0 active, the new filter goes in at index 1 and shows column id. It becomes
            // the active row and marks both the controller and the screen as changed.
            filters.AddRow();
            Assert.Equal(new[] { "id", "id", "pin", "name" }, filters.DataBinder.DataCollection.Cast<EvviVio.Model.Bridges.Filter>().Select(f => f.Column));
            Assert.Equal((1, 1, true, true), (filters.ActiveRow, filters.DataBinder.ActiveRow, filters.ShouldSave, access.HasLocalChange));

            var sorts = new SortDataController { ScreenController = access };
            sorts.LoadData(null);
            // Here the blank sort lands at the end of the list.
            sorts.AddRow();
            Assert.Equal(new[] { "id", "pin", "name", null }, sorts.DataBinder.DataCollection.Cast<EvviVio.Model.Bridges.Sort>().Select(s => s.Column));
            // With no entries at all, LoadData still gives one blank sort.
            sorts.ScreenController = Show(new AccessDetailScreenController { Entries = new() });
            sorts.LoadData(null);
            Assert.Null(Assert.Single(sorts.DataBinder.DataCollection.Cast<EvviVio.Model.Bridges.Sort>()).Column);

            // The parent's DisplayName "Order" limits the form to the Order entries, so
            // Person.name is not listed.
            var form = Show(new FormFieldDetailScreenController { Data = access, Parent = new Parent { DisplayName = "Order" } });
            var fields = new FormFieldDataController { ScreenController = form };
            fields.LoadData(null);
            fields.AddRow();
            // Each value is wrapped in single quotes. The cipher entry's mask is "******" and the
            // plain one's is empty; the added field is all null.
            Assert.Equal(new[] { ("Order.id", "'{ \"Column\": \"id\", \"Operator\": \">\", \"Ascending\": true }'", ""), ("Order.pin", "'{ \"Column\": \"pin\", \"Operator\": \"=\" }'", "******"), (null, null, null) },
                fields.DataBinder.DataCollection.Cast<ProgLib.Access.FormField>().Select(f => (f.Id, f.Value, f.Mask)));

            foreach (var (detail, field, value) in new (DetailScreenController, string, string)[] {
                (new FilterDetailScreenController { Data = filters.DataBinder.DataCollection.Cast<object>().First() }, "Column", "id"),
                (new SortDetailScreenController { Data = sorts.DataBinder.DataCollection.Cast<object>().First() }, "Ascending", "0"),
                (new FormFieldDetailScreenController { Data = fields.DataBinder.DataCollection.Cast<object>().ElementAt(1) }, "Mask", "******") })
            {
                var cells = Show(detail).TableView.VisibleCells;
                // Each detail screen shows the named field's value in a label, the first subview
                // of that field's cell.
                Assert.Equal(value, ((UILabel)cells.Single(c => c.TextLabel.Text == field).ContentView.Subviews[0]).Text);
            }
            // With nothing stored, a row is added with the blank row shown active.
            filters.ScreenController = Show(new AccessDetailScreenController { Entries = new() });
            // sorts still points at the empty screen from above; filters is moved to one here.
            foreach (var added in new TableDataController[] { sorts, filters })
            {
                added.LoadData(null);
                added.ActiveRow = 0;
                added.AddRow();
                // The sort list's blank row from LoadData is not doubled: one row either way, with
                // row 0 active.
                Assert.Equal((1, 0), (added.DataBinder.DataCollection.Cast<object>().Count(), added.ActiveRow));
            }
        }

        [Fact]
        public void MySqlsAddAndEditOpenTheTableDesignerWhoseColumnsTypesDetailAndScriptWork()
        {
            // The server list's database_columns table feeds the designer's starting columns. Its
            // one row ('INT', 'VARCHAR(255)') becomes one column per field, named by the field and
            // typed by its value.
            bridge.Sql("database", "CREATE TABLE database_columns (id TEXT, title TEXT); INSERT INTO database_columns VALUES ('INT', 'VARCHAR(255)')");
            var tables = Assert.IsType<TableScreenController>(Open(new MySqlBridgeScreenData(), typeof(MySqlServerDataController)));
            // The tables grid's table menu opens the designer: Edit for the selected table, Add for a new one.
            MySqlTableAddEditScreenController Designer(int item)
            {
                // The grid's AddEditDelete button opens a menu; item 0 is Add and item 1 is Edit.
                Press(tables, EvviVio.Enumeration.ButtonType.AddEditDelete);
                Assert.Equal(new[] { "Add", "Edit", "Delete" }, MenuItems(out var choose));
                choose(item);
                // The menu's popup window is gone once a choice is made.
                Assert.IsNotType<PopupWindow>(UIApplication.SharedApplication.KeyWindow);
                var designer = Assert.IsType<MySqlTableAddEditScreenController>(tables.NavigationController.TopViewController);
                RunUntil(() => designer.DataController.Rows?.Count > 0);
                return designer;
            }
            // Selects people, which the Edit choice then opens by name.
            Select(tables, 1);
            var edited = Designer(1);
            Assert.Equal("people", edited.Table.Text);
            edited.NavigationController.PopViewController(false);

            var designer = Designer(0);
            (string, string)[] Columns() => designer.DataController.Rows.Cast<EvviVio.Model.Bridges.Column>().Select(c => (c.Name, c.Type)).ToArray();
            Assert.Equal(new[] { ("id", "INT"), ("title", "VARCHAR(255)") }, Columns());
            // The first dropdown offers the types a column can take; index 3 is FLOAT.
            Assert.Equal(new[] { "VARCHAR(255)", "TEXT", "INT", "FLOAT" }, designer.TableScreenData.AddEditDropDowns[0].Choices);

            Press(designer, EvviVio.Enumeration.ButtonType.Add);
            var column = Assert.IsType<MySqlColumnDetailScreenController>(designer.PresentedViewController);
            var cells = column.TableView.VisibleCells;
            var name = (TextField)cells[0].ContentView.Subviews[1];
            name.Text = "price";
            // Setting Text from code raises no UIKit control event, so EditingChanged is sent by
            // hand for the name to be picked up.
            name.SendActionForControlEvents(UIControlEvent.EditingChanged);
            // Selecting row 3 presents the type menu.
            column.TableView.Delegate.RowSelected(column.TableView, NSIndexPath.FromRowSection(3, 0));
            var menu = column.PresentedViewController.View.Subviews.OfType<UICollectionView>().Single();
            ((UICollectionViewSource)menu.Delegate).ItemSelected(menu, NSIndexPath.FromItemSection(3, 0));
            // Picking item 3, FLOAT, closes the menu.
            Assert.Null(column.PresentedViewController);
            Press(column, EvviVio.Enumeration.ButtonType.Save);
            // Save appends the new column after the two the designer started with.
            Assert.Equal(new[] { ("id", "INT"), ("title", "VARCHAR(255)"), ("price", "FLOAT") }, Columns());

            // Item 1 is title, so Edit opens title's column detail.
            designer.GridView.SelectItem(NSIndexPath.FromItemSection(1, 0), false, UICollectionViewScrollPosition.None);
            Press(designer, EvviVio.Enumeration.ButtonType.Edit);
            Assert.Equal("title", ((EvviVio.Model.Bridges.Column)Assert.IsType<MySqlColumnDetailScreenController>(designer.PresentedViewController).Data).Name);
            designer.DismissViewController(false, null);

            designer.Table.Text = "items";
            // Running the script with the table named items creates it, returns to the tables grid
            // and reloads it with items in sorted place.
            designer.DataController.ScriptTouched();
            RunUntil(() => Column(tables, "Name").Contains("items"));
            Assert.Same(tables, tables.NavigationController.TopViewController);
            Assert.Equal(new object[] { "items", "orders", "people" }, Column(tables, "Name"));
            // The same script again fails on SQLite's duplicate-name check, and its message
            // reaches an alert.
            designer.DataController.ScriptTouched();
            Assert.Contains("table \"items\" already exists", AlertShown());
        }

        [Fact]
        public void EachKindsBridgeDataControllersScriptTouchedRunsTheScriptOnTheDatabaseAndRefreshesItsGridOrShowsTheError()
        {
            var tables = Open(new MySqlBridgeScreenData(), typeof(MySqlServerDataController));
            var mysql = (TableDataController)tables.DataController;
            // Pre-incremented before use, so the three controllers create t3, t4 and t5 in turn.
            int id = 2;
            foreach (var controller in new TableDataController[] { mysql, new PostgreSqlBridgeDataController(), new AccessBridgeDataController() })
            {
                // Each controller takes the MySQL grid's response and parent and becomes the
                // grid's controller, so its refresh lands on that grid.
                controller.SetResponse(mysql.Response, mysql.SelectedParentItem, CommandType.Access);
                controller.CurrentScript = "CREATE TABLE t" + ++id + " (id INTEGER)";
                controller.ScreenController = tables;
                tables.DataController = controller;
                controller.ScriptTouched();
                RunUntil(() => Column(tables, "Name").Contains("t" + id));
                Assert.Contains("t" + id, Column(tables, "Name"));
            }
            // The MySQL controller still holds "CREATE TABLE t3 (id INTEGER)", which now fails
            // because t3 exists.
            mysql.ScriptTouched();
            Assert.Contains("table t3 already exists", AlertShown());
        }

        [Fact]
        public void TheAccessBridgeGridsAddClearsItsRowsToAddOneAndItsDeleteAsksASecondTouchToDelete()
        {
            var grid = Start(new AccessBridgeScreenData { Addable = true }, typeof(AccessBridgeDataController));
            grid.DataController.Rows = new List<object> { new EvviVio.Model.Gui.FileInfo { Name = "a" }, new EvviVio.Model.Gui.FileInfo { Name = "b" } };
            grid.LoadData();
            var controller = (TableDataController)grid.DataController;
            // Adding empties the grid and presents a detail screen for a new FileInfo.
            controller.AddTouched();
            Assert.Equal((ControllerState.Adding, 0), (grid.ControllerState, grid.GridView.ViewData.Count));
            Assert.IsType<EvviVio.Model.Gui.FileInfo>(Assert.IsType<DetailScreenController>(grid.PresentedViewController).Data);
            grid.DismissViewController(false, null);

            grid.ControllerState = ControllerState.None;
            grid.LoadData();
            // With no item selected, Delete does nothing and the state stays None.
            controller.DeleteTouched();
            Assert.Equal(ControllerState.None, grid.ControllerState);
            grid.GridView.SelectItem(NSIndexPath.FromItemSection(1, 0), false, UICollectionViewScrollPosition.None);
            controller.DeleteTouched();
            // The first touch on a selected item only arms the delete.
            Assert.Equal(ControllerState.Deleting, grid.ControllerState);
            grid.HasLocalChange = true;
            controller.DeleteTouched();
            // The second touch deletes: the state goes back to None, the controller is marked
            // modified and the screen's local-change flag is cleared.
            Assert.Equal((ControllerState.None, true, false), (grid.ControllerState, controller.IsModified, grid.HasLocalChange));
        }
    }
}
