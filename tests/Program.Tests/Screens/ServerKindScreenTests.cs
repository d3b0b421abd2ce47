/*
 * Drives the two server kinds' screens end to end on a test bridge whose folder holds test.db.
 * Each test builds a first-screen grid from a pair of screen-data and data-controller types,
 * pushes it in a new window, and polls with RunUntil until the bridge's asynchronous answer
 * reaches the view. OpenDatabase is the shared path: it lists the server, calls GetToken for
 * test.db and waits for the tables grid pushed on top. Later tests tap rows, press buttons or call
 * touch handlers on that grid, then read the result from the navigation stack or from the alert
 * presented over the key window's root.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EvviVio.Model.Details;
using EvviVio.Model.Screens;
using ProgLib.Bridge;
using ProgLib.Controllers.Data;
using ProgLib.Controllers.Screen;
using ProgLib.Model;
using ProgLib.Oracle;
using ProgLib.SqlServer;
using Xunit;

namespace Program.Tests.Screens
{
    /// <summary>
    /// The SQL Server and Oracle screens, started as a sibling app starts its first screen, on the
    /// bridge stand-in with a database of people.
    /// </summary>
    public partial class CoreScreenTests
    {
        /// <summary>Runs the test with the bridge stand-in on a folder holding test.db.</summary>
        static void OnBridge(Action<TestBridge> test)
        {
            // The script gives people two rows, an index on people.name, and a pets table whose
            // owner refers to people.id; the later row texts, dependency and reference lists,
            // sizes and table counts all rest on this shape.
            using var bridge = new TestBridge(("test.db", "CREATE TABLE people (id INTEGER, name TEXT); INSERT INTO people VALUES (1, 'ann'), (2, 'bob');"
                + "CREATE INDEX people_name ON people (name); CREATE TABLE pets (name TEXT, owner INTEGER REFERENCES people (id));"));
            // The using declaration disposes the bridge when test returns or throws, so it lives
            // only for this call.
            test(bridge);
        }

        [Theory]
        [InlineData(typeof(SqlServerBridgeScreenData), typeof(SqlServerDataController))]
        [InlineData(typeof(OracleBridgeScreenData), typeof(OracleDataController))]
        public void AServerKindsFirstScreenListsTheBridgesServerWithItsDatabasesOrShowsTheError(Type screenData, Type dataController) => OnBridge(bridge =>
        {
            // Creates both objects from the kind's types by reflection and shows the grid in a new
            // window, so calling it again after the bridge URL changes gives a fresh controller
            // that loads again.
            MainGridScreenController Start()
            {
                var grid = new MainGridScreenController { Screen = (ScreenData)Activator.CreateInstance(screenData), DataController = (BaseDataController)Activator.CreateInstance(dataController) };
                ShowInWindow(new UIKit.UIViewController()).PushViewController(grid, false);
                return grid;
            }
            var grid = Start();
            // Loading is asynchronous: ViewData stays null until the bridge answers, so the poll
            // waits for the first answer.
            RunUntil(() => grid.GridView.ViewData != null);
            // The bridge reports a single server named after the machine it runs on.
            Assert.Equal(new[] { Environment.MachineName }, Shown(grid));
            // Rows are dictionaries; DatabaseCount is "1", matching the single file the bridge was
            // given.
            Assert.Equal("1", ((ServerDataController)grid.DataController).Collection.Cast<System.Collections.Generic.IDictionary<string, object>>().Single()["DatabaseCount"]);
            // The server's row opens nothing: which database to open is the caller's (GetToken).
            TapRow(grid, 0);
            Assert.Same(grid, grid.NavigationController.TopViewController);

            // UrlBridge is set on the type, so it holds for every later call; the assertions below
            // expect nothing to answer at this address.
            BridgeCaller.UrlBridge = "http://127.0.0.1:1/";
            grid = Start();
            // A failed load shows its error as an alert over the window's root and not in the
            // grid.
            RunUntil(() => UIKit.UIApplication.SharedApplication.KeyWindow.RootViewController.PresentedViewController != null);
            Assert.Contains("127.0.0.1:1", Alert());
            // The failed load leaves ViewData null, so the new grid shows no rows.
            Assert.Null(grid.GridView.ViewData);
        });

        /// <summary>The kind's first screen, the bridge's server listed, and its database opened (behind the purchase check).</summary>
        static MainGridScreenController OpenDatabase(ServerDataController server, ScreenData screenData)
        {
            // The same server controller feeds the grid and takes GetToken, so one instance is
            // used for both.
            var grid = new MainGridScreenController { Screen = screenData, DataController = server };
            var navigation = ShowInWindow(new UIKit.UIViewController());
            navigation.PushViewController(grid, false);
            // GetToken is called only after the server list has loaded.
            RunUntil(() => grid.GridView.ViewData != null);
            // The request names test.db; the answer pushes that database's tables grid on top of
            // this one.
            server.GetToken(new ProgLib.Extensions.RequestMessage { Command = ProgLib.Model.Command.GetToken, Database = "test.db" });
            // The push and the table list can arrive at different moments, so both a new top
            // controller and a filled grid are awaited.
            RunUntil(() => navigation.TopViewController != grid && ((GridScreenController)navigation.TopViewController).GridView.ViewData?.Count > 0);
            return (MainGridScreenController)navigation.TopViewController;
        }

        [Theory]
        [InlineData(typeof(SqlServerBridgeScreenData), typeof(SqlServerDataController), typeof(SqlServerBridgeDataController))]
        [InlineData(typeof(OracleBridgeScreenData), typeof(OracleDataController), typeof(OracleBridgeDataController))]
        public void GetTokenOpensTheDatabasesTablesInAGridWithTheKindsBridgeDataController(Type screenData, Type dataController, Type bridgeDataController) => OnBridge(bridge =>
        {
            // The server controller and screen data come from the theory's types, so each kind
            // goes through the same OpenDatabase path.
            var tables = OpenDatabase((ServerDataController)Activator.CreateInstance(dataController), (ScreenData)Activator.CreateInstance(screenData));
            Assert.IsType(bridgeDataController, tables.DataController);
            Assert.IsType(screenData, tables.Screen);
            Assert.Equal(new[] { "people", "pets" }, Shown(tables));
            // Opening the database also records its name in the session-wide ProgSession.
            Assert.Equal("test.db", ProgLib.Instruments.ProgSession.DatabaseName);
        });

        [Theory]
        [InlineData(typeof(SqlServerBridgeScreenData), typeof(SqlServerDataController), typeof(SqlServerDetailScreenController))]
        [InlineData(typeof(OracleBridgeScreenData), typeof(OracleDataController), typeof(OracleDetailScreenController))]
        public void ATablesRowOpensItsRowsInTheKindsDetailScreenOrShowsTheError(Type screenData, Type dataController, Type detailScreen) => OnBridge(bridge =>
        {
            // The tables grid is opened fresh for each kind before its rows are tapped.
            var tables = OpenDatabase((ServerDataController)Activator.CreateInstance(dataController), (ScreenData)Activator.CreateInstance(screenData));
            // Row 0 is people.
            TapRow(tables, 0);
            var detail = (DetailScreenController)tables.NavigationController.TopViewController;
            Assert.IsType(detailScreen, detail);
            RunUntil(() => detail.TableView.VisibleCells.Length > 0);
            // Each visible cell joins a row's values with a comma and a space: id 1 and name ann
            // give "1, ann".
            Assert.Equal(new[] { "1, ann", "2, bob" }, detail.TableView.VisibleCells.Select(c => c.TextLabel.Text));

            // Pops the detail screen so the next tap starts from the tables grid.
            tables.NavigationController.PopViewController(false);
            // The grid keeps the pets row after the drop, so tapping it asks for a table that no
            // longer exists and the error comes back as an alert.
            bridge.Sql("test.db", "DROP TABLE pets");
            TapRow(tables, 1);
            Assert.Contains("no such table: main.pets", AlertShown());
        });

        [Fact]
        public void TheServerKindsQueryControllersRunTheQueryOnTheBridgeAndHandBackItsAnswer() => OnBridge(bridge =>
        {
            var screen = new QueryScreenController();
            // The query controllers take the database from the screen's session, so both keys name
            // test.db.
            screen.Session["DatabaseName"] = "test.db";
            screen.Session["SqlServers"] = "test.db";
            ShowInWindow(new UIKit.UIViewController()).PushViewController(screen, false);
            // Turns the callback-style calls into a value: the handler completes a
            // TaskCompletionSource, the loop pumps until it is done, and the answer's Data is
            // returned as text.
            string Run(Action<Action<BridgeResponse>> send)
            {
                var answer = new TaskCompletionSource<BridgeResponse>();
                send(answer.SetResult);
                RunUntil(() => answer.Task.IsCompleted);
                return answer.Task.Result.Data.ToString();
            }
            // Worked number: ids are 1 and 2, only 2 is greater than 1, so the count is "1".
            var query = new Query { QueryText = "SELECT COUNT(*) FROM people WHERE id > 1" };
            Assert.Equal("1", Run(handler => new SqlServerQueryDataController { ScreenController = screen }.ExecuteQuery(query, handler)));
            Assert.Equal("1", Run(handler => new OracleQueryDataController { ScreenController = screen }.ExecuteQuery(query, handler)));
            // A literal stays a value: no name is the text 'name'.
            Assert.Equal("0", Run(handler => new OracleQueryDataController { ScreenController = screen }.ExecuteQuery(new Query { QueryText = "SELECT COUNT(*) FROM people WHERE name = 'name'" }, handler)));
            // ExecuteQueryOn takes the database name itself and hands back rows with each column
            // as an element named after it.
            Assert.Contains("<name>bob</name>", Run(handler => SqlServerQueryDataController.ExecuteQueryOn("test.db", "SELECT name FROM people", handler, screen)));
            // A failing query comes back through the same handler as the answer's data, not as an
            // exception.
            Assert.Contains("no such table: nowhere", Run(handler => SqlServerQueryDataController.ExecuteQueryOn("test.db", "SELECT * FROM nowhere", handler, screen)));
        });

        /// <summary>A tap on the table's row, and back to the tables once its rows are in.</summary>
        static void TapAndBack(GridScreenController tables, int row)
        {
            // The tapped row also becomes the grid's selection, which the later Dependency,
            // Reference, Edit and Add handlers act on.
            TapRow(tables, row);
            // Waiting for Rows lets the detail finish its load before it is popped.
            RunUntil(() => (tables.NavigationController.TopViewController as DetailScreenController)?.TableDataController.Rows != null);
            tables.NavigationController.PopViewController(false);
        }

        static UIKit.UIViewController Root => UIKit.UIApplication.SharedApplication.KeyWindow.RootViewController;

        /// <summary>The alert up over the key window's root, once it is there, closed by its first action.</summary>
        internal static string AlertShown()
        {
            // Polls because the alert is presented only after an asynchronous answer.
            RunUntil(() => Root.PresentedViewController is UIKit.UIAlertController);
            return Alert();
        }

        [Fact]
        public void TheBridgeDataControllersScriptRunsTheScreensScriptOnTheOpenDatabase() => OnBridge(bridge =>
        {
            var tables = OpenDatabase(new SqlServerDataController(), new SqlServerBridgeScreenData());
            ((SqlServerBridgeScreenData)tables.Screen).ScriptParameters = new EvviVio.Instruments.OrderedDictionary<string, string> { ["query"] = "CREATE TABLE orders (id INTEGER)" };
            // ScriptTouched runs the query parameter, here a CREATE TABLE, on test.db and reports
            // the result in an alert.
            tables.DataController.ScriptTouched();
            Assert.Equal("Operation completed successfully", AlertShown());
            ((TableDataController)tables.DataController).RequestScreen(null);
            // Three tables once orders is listed beside people and pets.
            RunUntil(() => Shown(tables).Length == 3);
            Assert.Equal(new[] { "orders", "people", "pets" }, Shown(tables));
        });

        [Fact]
        public void SqlServersAgentSizeAndHelpButtonsActOnTheOpenDatabase() => OnBridge(bridge =>
        {
            var tables = OpenDatabase(new SqlServerDataController(), new SqlServerBridgeScreenData());
            var controller = (SqlServerBridgeDataController)tables.DataController;
            var screen = (SqlServerBridgeScreenData)tables.Screen;
            controller.ShowAgentAction(EvviVio.Enumeration.ButtonType.StartAgent);
            // The button swaps to Stop at once, in the screen's properties and in the pager label,
            // before the bridge's alert is awaited.
            Assert.Equal((EvviVio.Enumeration.ButtonType.StopAgent, "StopAgent"), (screen.Properties.ButtonType, tables.LabelPager.Text));
            Assert.Equal("Started: Operation completed successfully", AlertShown());
            controller.ShowAgentAction(EvviVio.Enumeration.ButtonType.StopAgent);
            Assert.Equal("Stopped: Operation completed successfully", AlertShown());

            controller.SizeTouched();
            // One line per table with its row count: people has 2 rows, pets none.
            Assert.Equal("people: 2\npets: 0", AlertShown());

            // The script message starts as ExecuteScript; the Help button switches it to
            // ExecuteQuery.
            Assert.Equal(ProgLib.Model.Command.ExecuteScript, screen.ScriptMessage.Command);
            Press(tables, EvviVio.Enumeration.ButtonType.Help);
            Assert.Equal(ProgLib.Model.Command.ExecuteQuery, screen.ScriptMessage.Command);

            // A start that the bridge fails puts the Start button back.
            BridgeCaller.UrlBridge = "http://127.0.0.1:1/";
            controller.ShowAgentAction(EvviVio.Enumeration.ButtonType.StartAgent);
            // The Start label comes back only once the failed call returns, hence the poll.
            RunUntil(() => tables.LabelPager.Text == "StartAgent");
            Assert.Equal((EvviVio.Enumeration.ButtonType.StartAgent, "StartAgent"), (screen.Properties.ButtonType, tables.LabelPager.Text));
        });

        [Fact]
        public void OraclesDependencyAndReferenceButtonsListWhatUsesTheSelectedTableAndItsKeys() => OnBridge(bridge =>
        {
            var tables = OpenDatabase(new OracleDataController(), new OracleBridgeScreenData());
            // Selects row 0, people, as the table to list dependencies for.
            TapAndBack(tables, 0);
            tables.DataController.DependencyTouched();
            // people is used by its index people_name and by pets, whose owner column refers to
            // it.
            Assert.Equal("index people_name\ntable pets", AlertShown());
            // Selects row 1, pets, for the references check.
            TapAndBack(tables, 1);
            tables.DataController.ReferenceTouched();
            // pets refers to people through its owner column pointing at id.
            Assert.Equal("people owner id", AlertShown());
        });

        [Fact]
        public void SqlServersEditOpensTheTablesDesignWithItsColumnsSchemaPickerAndColumnScreensAndDeleteDropsTheTable() => OnBridge(bridge =>
        {
            var tables = OpenDatabase(new SqlServerDataController(), new SqlServerBridgeScreenData());
            var navigation = tables.NavigationController;
            // Selects row 1, pets.
            TapAndBack(tables, 1);
            // Add opens the design of a new table, whatever row is selected.
            Press(tables, EvviVio.Enumeration.ButtonType.Add);
            RunUntil(() => navigation.TopViewController is SqlServerTableAddEditScreenController added && added.ScreenData.DataTable != null);
            // A new table's design starts with an empty name.
            Assert.Equal("", ((SqlServerTableAddEditScreenController)navigation.TopViewController).TableName);
            navigation.PopViewController(false);
            // Edit on the selected pets row first alerts that pets already exists, then opens its
            // design once that alert is closed.
            tables.DataController.EditTouched();
            Assert.Equal("pets already exists.", AlertShown());
            RunUntil(() => navigation.TopViewController is SqlServerTableAddEditScreenController design && design.GridView.ViewData?.Count > 0);
            var design = (SqlServerTableAddEditScreenController)navigation.TopViewController;
            // The design names the table with its schema prefix.
            Assert.Equal("main.pets", design.TableName);
            // Each design row joins a column's name, type and third value, which is YES for both
            // pets columns.
            Assert.Equal(new[] { "name TEXT YES", "owner INTEGER YES" }, design.ScreenData.DataTable.Rows.Select(row => string.Join(" ", row.Values)));
            Assert.Equal(new[] { "name", "owner" }, Shown(design));

            // The disclosure on row 1, owner, presents that column's detail screen.
            design.tapOnDisclosure(1);
            Assert.IsType<SqlServerColumnDetailScreenController>(Presented(design));

            ((UIKit.UIPickerView)design.View.Subviews.SelectMany(v => v.Subviews).OfType<UIKit.UITextField>().Last().InputView).Pick(1);
            Assert.Equal("opa2", design.View.Subviews.SelectMany(v => v.Subviews).OfType<UIKit.UITextField>().Last().Text);
            // A type picked on the table's own screen sizes no column.
            design.DataController.ScriptTouched();
            // Takes the first item of the menu the script button opened.
            Choose(Root, 0);

            ((TableDataController)design.DataController).AddRow();
            Assert.Equal("Add", design.Action);
            RunUntil(() => navigation.TopViewController is TableColumnAddEditScreenController column && column.GridView.ViewData?.Count > 0);
            var column = (TableColumnAddEditScreenController)navigation.TopViewController;
            Assert.Equal("main.pets", column.TableName);
            column.DataController.ScriptTouched();
            // Item 15 of this kind's type menu gives varchar; item 19 below gives timestamp.
            Choose(Root, 15);
            // TypeSize is null until a chosen type has been applied.
            RunUntil(() => column.TypeSize != null);
            Assert.Equal("varchar", column.TypeSize);
            column.DataController.ScriptTouched();
            Choose(Root, 19);
            RunUntil(() => column.TypeSize != "varchar");
            Assert.Equal("timestamp", column.TypeSize);

            // Pops the column screen and then the design, back to the tables grid.
            navigation.PopViewController(false);
            navigation.PopViewController(false);
            // Delete asks for confirmation naming main.pets; Alert(1) closes it with its second
            // action, which drops the table and reloads the list.
            tables.DataController.DeleteTouched();
            Assert.Equal("main.pets", Alert(1));
            // Only people remains after the drop.
            RunUntil(() => Shown(tables).Length == 1);
            Assert.Equal(new[] { "people" }, Shown(tables));
        });

        [Fact]
        public void OraclesTablesGridOpensTheTablesDesignWithItsColumnsAndColumnScreens() => OnBridge(bridge =>
        {
            var tables = OpenDatabase(new OracleDataController(), new OracleBridgeScreenData());
            var navigation = tables.NavigationController;
            // Selects row 0, people.
            TapAndBack(tables, 0);
            ((TableDataController)tables.DataController).AddRow();
            RunUntil(() => navigation.TopViewController is OracleTableAddEditScreenController design && design.GridView.ViewData?.Count > 0);
            var design = (OracleTableAddEditScreenController)navigation.TopViewController;
            // Here the table name carries no schema prefix.
            Assert.Equal("people", design.Table.Text);
            Assert.Equal(new[] { "id INTEGER YES", "name TEXT YES" }, design.ScreenData.DataTable.Rows.Select(row => string.Join(" ", row.Values)));
            design.tapOnDisclosure(1);
            Assert.IsType<OracleColumnDetailScreenController>(Presented(design));
            design.DataController.ScriptTouched();
            Choose(Root, 0);

            ((TableDataController)design.DataController).AddRow();
            Assert.Equal("Add", design.Action);
            RunUntil(() => navigation.TopViewController is OracleColumnAddEditScreenController column && column.GridView.ViewData?.Count > 0);
            var column = (OracleColumnAddEditScreenController)navigation.TopViewController;
            Assert.Equal("people", column.Table.Text);
            column.DataController.ScriptTouched();
            // Item 0 of this kind's type menu gives bigint; item 19 gives timestamp.
            Choose(Root, 0);
            RunUntil(() => column.TypeSize != null);
            Assert.Equal("bigint", column.TypeSize);
            column.DataController.ScriptTouched();
            Choose(Root, 19);
            RunUntil(() => column.TypeSize != "bigint");
            Assert.Equal("timestamp", column.TypeSize);

            // Pops the column screen and the design to reach the tables grid.
            navigation.PopViewController(false);
            navigation.PopViewController(false);
            // AddTouched opens a column detail whose model names the database, schema and table of
            // the selected row.
            tables.DataController.AddTouched();
            RunUntil(() => navigation.TopViewController is OracleColumnDetailScreenController);
            var model = (ProgLib.Model.TableColumnModel)((OracleColumnDetailScreenController)navigation.TopViewController).Data;
            Assert.Equal(("test.db", "main", "people"), (model.Database, model.Schema, model.Table));
        });
    }
}
