using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BridgeStandIn;
using EvviVio.Model.Details;
using EvviVio.Model.Screens;
using Microsoft.AspNetCore.Builder;
using Microsoft.Data.Sqlite;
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
        static async Task OnBridge(Action<string> test)
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(folder, "test.db")))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = "CREATE TABLE people (id INTEGER, name TEXT); INSERT INTO people VALUES (1, 'ann'), (2, 'bob');";
                command.ExecuteNonQuery();
            }
            WebApplication bridge = BridgeServer.Start("--urls", "http://127.0.0.1:0", "--data", folder);
            BridgeCaller.UrlBridge = bridge.Urls.First();
            try
            {
                test(folder);
            }
            finally
            {
                await bridge.DisposeAsync();
                SqliteConnection.ClearAllPools();
                Directory.Delete(folder, true);
            }
        }

        [Theory]
        [InlineData(typeof(SqlServerBridgeScreenData), typeof(SqlServerDataController))]
        [InlineData(typeof(OracleBridgeScreenData), typeof(OracleDataController))]
        public Task AServerKindsFirstScreenListsTheBridgesServerWithItsDatabasesOrShowsTheError(Type screenData, Type dataController) => OnBridge(folder =>
        {
            MainGridScreenController Start()
            {
                var grid = new MainGridScreenController { Screen = (ScreenData)Activator.CreateInstance(screenData), DataController = (BaseDataController)Activator.CreateInstance(dataController) };
                ShowInWindow(new UIKit.UIViewController()).PushViewController(grid, false);
                return grid;
            }
            var grid = Start();
            RunUntil(() => grid.GridView.ViewData != null);
            Assert.Equal(new[] { Environment.MachineName }, Shown(grid));
            Assert.Equal("1", ((ServerDataController)grid.DataController).Collection.Cast<System.Collections.Generic.IDictionary<string, object>>().Single()["DatabaseCount"]);

            BridgeCaller.UrlBridge = "http://127.0.0.1:1/";
            grid = Start();
            RunUntil(() => UIKit.UIApplication.SharedApplication.KeyWindow.RootViewController.PresentedViewController != null);
            Assert.Contains("127.0.0.1:1", Alert());
            Assert.Null(grid.GridView.ViewData);
        });

        /// <summary>The kind's first screen, the bridge's server listed, and its database opened (behind the purchase check).</summary>
        static MainGridScreenController OpenDatabase(ServerDataController server, ScreenData screenData)
        {
            var grid = new MainGridScreenController { Screen = screenData, DataController = server };
            var navigation = ShowInWindow(new UIKit.UIViewController());
            navigation.PushViewController(grid, false);
            RunUntil(() => grid.GridView.ViewData != null);
            server.GetToken(new ProgLib.Extensions.RequestMessage { Command = ProgLib.Extensions.Command.GetToken, Database = "test.db" });
            RunUntil(() => navigation.TopViewController != grid && ((GridScreenController)navigation.TopViewController).GridView.ViewData?.Count > 0);
            return (MainGridScreenController)navigation.TopViewController;
        }

        [Theory]
        [InlineData(typeof(SqlServerBridgeScreenData), typeof(SqlServerDataController), typeof(SqlServerBridgeDataController))]
        [InlineData(typeof(OracleBridgeScreenData), typeof(OracleDataController), typeof(OracleBridgeDataController))]
        public Task GetTokenOpensTheDatabasesTablesInAGridWithTheKindsBridgeDataController(Type screenData, Type dataController, Type bridgeDataController) => OnBridge(folder =>
        {
            var tables = OpenDatabase((ServerDataController)Activator.CreateInstance(dataController), (ScreenData)Activator.CreateInstance(screenData));
            Assert.IsType(bridgeDataController, tables.DataController);
            Assert.IsType(screenData, tables.Screen);
            Assert.Equal(new[] { "people" }, Shown(tables));
            Assert.Equal("test.db", ProgLib.Instruments.ProgSession.DatabaseName);
        });

        [Fact]
        public Task TheServerKindsQueryControllersRunTheQueryOnTheBridgeAndHandBackItsAnswer() => OnBridge(folder =>
        {
            var screen = new QueryScreenController();
            screen.Session["DatabaseName"] = "test.db";
            screen.Session["SqlServers"] = "test.db";
            ShowInWindow(new UIKit.UIViewController()).PushViewController(screen, false);
            string Run(Action<Action<BridgeResponse>> send)
            {
                var answer = new TaskCompletionSource<BridgeResponse>();
                send(answer.SetResult);
                return answer.Task.WaitAsync(TimeSpan.FromSeconds(30)).Result.Data.ToString();
            }
            var query = new Query { QueryText = "SELECT COUNT(*) FROM people WHERE id > 1" };
            Assert.Equal("1", Run(handler => new SqlServerQueryDataController { ScreenController = screen }.ExecuteQuery(query, handler)));
            Assert.Equal("1", Run(handler => new OracleQueryDataController { ScreenController = screen }.ExecuteQuery(query, handler)));
            Assert.Contains("<name>bob</name>", Run(handler => SqlServerQueryDataController.ExecuteQuery1("test.db", "SELECT name FROM people", handler, screen)));
            Assert.Contains("no such table: nowhere", Run(handler => SqlServerQueryDataController.ExecuteQuery1("test.db", "SELECT * FROM nowhere", handler, screen)));
        });
    }
}
