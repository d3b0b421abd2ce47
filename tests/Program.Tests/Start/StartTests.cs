using System;
using System.Linq;
using System.Reflection;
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
    public class StartTests : Database.WorkingFolder
    {
        private static AppDelegate Start(Action<EvviVioContext> store)
        {
            using (var database = new EvviVioContext())
            {
                store(database);
                database.SaveChanges();
            }
            typeof(AppDelegate).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            return (AppDelegate)UIApplication.SharedApplication.Delegate;
        }

        [Fact]
        public void StartShowsTheKeyWindowWithTheThemeAndTheStoredPreferences()
        {
            var app = Start(database => database.Preferences.Single().PackageName = "stored.package");

            Assert.True(app.Window.IsKeyWindow);
            Assert.False(app.Window.Hidden);
            Assert.IsType<UINavigationController>(app.Window.RootViewController);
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
    }
}
