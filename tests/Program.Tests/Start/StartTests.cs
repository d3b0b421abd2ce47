using System;
using System.Linq;
using System.IO;
using System.Reflection;
using BridgeStandIn;
using Foundation;
using Microsoft.Data.Sqlite;
using ProgLib.Controllers.Screen;
using ProgLib.DB2;
using ProgLib.Model;
using DB2Prog.iOS;
using EvviVio.Model;
using EvviVio.Model.Database;
using ProgLib.Bridge;
using UIKit;
using Xunit;

namespace Program.Tests.Start
{
    /// <summary>
    /// Starts the program from Main, as the host does, with its database in a new temporary
    /// folder.
    /// </summary>
    [Collection("CurrentDirectory")]
    public partial class StartTests : Database.WorkingFolder
    {
        private static AppDelegate Start(Action<EvviVioContext> store)
        {
            using (var database = new EvviVioContext())
            {
                store(database);
                database.SaveChanges();
            }
            typeof(AppDelegate).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            var app = (AppDelegate)UIApplication.SharedApplication.Delegate;
            // The first screen asks the bridge for its list: the test waits until the grid shows
            // it or the alert of its error is up.
            var navigation = (UINavigationController)app.Window.RootViewController;
            for (int i = 0; i < 300 && navigation.PresentedViewController == null && FirstScreen(app).GridView.ViewData == null; i++)
                NSRunLoop.Main.RunUntil(NSDate.FromTimeIntervalSinceNow(0.05));
            return app;
        }

        private static MainGridScreenController FirstScreen(AppDelegate app) => (MainGridScreenController)((UINavigationController)app.Window.RootViewController).ViewControllers[0];

        [Fact]
        public void StartShowsTheKeyWindowWithTheThemeAndTheStoredPreferences()
        {
            var app = Start(database => database.Preferences.Single().PackageName = "stored.package");

            Assert.True(app.Window.IsKeyWindow);
            Assert.False(app.Window.Hidden);
            Assert.IsType<DB2ServerDataController>(FirstScreen(app).DataController);
            Assert.Same(UIColor.White, app.TintColor);
            Assert.NotNull(app.BarColor);
            Assert.NotNull(UINavigationBar.Appearance.TitleTextAttributes);
            Assert.Equal("stored.package", app.PackageName);
        }

        [Fact]
        public void AStoredBridgesAddressReachesBridgeCallerAndTheApplication()
        {
            var app = Start(database => database.Bridges.Add(new Bridge { LocalIP = "127.0.0.1", Port = 5080 }));

            // BridgeCaller keeps its addresses to itself, so the test reads them through reflection.
            string Read(string field) => (string)typeof(BridgeCaller).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.Equal("http://127.0.0.1:5080/", Read("urlBridge"));
            Assert.Equal("http://127.0.0.1:5080/", Read("urlBridgeMatrix"));
            Assert.Equal("http://127.0.0.1:5080/", app.UrlBridge);
        }

        [Fact]
        public void StartShowsTheDatabasesOfTheStoredBridgeInTheDB2Grid()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            foreach (var name in new[] { "sales.db", "hr.db" })
                using (var connection = new SqliteConnection("Data Source=" + Path.Combine(folder, name)))
                    connection.Open();
            var bridge = BridgeServer.Start("--urls", "http://127.0.0.1:0", "--data", folder);
            try
            {
                var app = Start(database => database.Bridges.Add(new Bridge { LocalIP = "127.0.0.1", Port = new Uri(bridge.Urls.First()).Port }));
                Assert.Equal(new[] { "hr.db", "sales.db" }, FirstScreen(app).GridView.ViewData.Cast<TableModel>().Select(row => row.Name));
                Assert.Equal(Environment.MachineName, FirstScreen(app).Title);
            }
            finally
            {
                bridge.DisposeAsync().AsTask().Wait();
                SqliteConnection.ClearAllPools();
                Directory.Delete(folder, true);
            }
        }
    }
}
