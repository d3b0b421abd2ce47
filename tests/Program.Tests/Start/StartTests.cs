/*
 * Tests that start the program through its assembly entry point on a freshly seeded database and
 * then drive its first screen as a user would. Start saves whatever rows a test supplies, runs
 * Main, and turns the run loop until the first screen has its list or has presented something.
 * StartOnBridge adds a bridge row pointing at a TestBridge and hands the started app, its first
 * grid screen and the bridge to a test body. The collection attribute makes these tests run one
 * after another with every other test in the CurrentDirectory collection.
 */
using System;
using System.Linq;
using System.Reflection;
using Foundation;
using ProgLib.Controllers.Screen;
using ProgLib.DB2;
using ProgLib.Model;
using DB2Prog.iOS;
using EvviVio.Model;
using EvviVio.Model.Database;
using ProgLib.Bridge;
using UIKit;
using Xunit;
using static Program.Tests.Screens.CoreScreenTests;

namespace Program.Tests.Start
{
    /// <summary>
    /// Starts the program from Main, as the host does, with its database in a new temporary
    /// folder.
    /// </summary>
    [Collection("CurrentDirectory")]
    public partial class StartTests : Database.WorkingFolder
    {
        internal static AppDelegate Start(Action<EvviVioContext> store)
        {
            // The context is disposed before Main runs, so the rows that store changed are already
            // committed when the program opens the database itself.
            using (var database = new EvviVioContext())
            {
                store(database);
                database.SaveChanges();
            }
            // EntryPoint is the static Main, so the target is null, and its one parameter gets an
            // empty argument array.
            typeof(AppDelegate).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            var app = (AppDelegate)UIApplication.SharedApplication.Delegate;
            // The first screen asks the bridge for its list: the test waits until the grid shows
            // it or the alert of its error is up.
            var navigation = (UINavigationController)app.Window.RootViewController;
            // Either condition ends the wait: loaded data or a presented error alert. Without it,
            // the assertions would read the grid before the bridge's reply arrives.
            RunUntil(() => navigation.PresentedViewController != null || FirstScreen(app).GridView.ViewData != null);
            return app;
        }

        internal static MainGridScreenController FirstScreen(AppDelegate app) => (MainGridScreenController)((UINavigationController)app.Window.RootViewController).ViewControllers[0];

        [Fact]
        public void StartShowsTheKeyWindowWithTheThemeAndTheStoredPreferences()
        {
            // Single expects the new database to hold exactly one preferences row, and it throws
            // otherwise.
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
            // Both static fields of BridgeCaller are expected to hold the same address.
            Assert.Equal("http://127.0.0.1:5080/", Read("urlBridge"));
            Assert.Equal("http://127.0.0.1:5080/", Read("urlBridgeMatrix"));
            Assert.Equal("http://127.0.0.1:5080/", app.UrlBridge);
        }

        /// <summary>
        /// Starts the program on a bridge stand-in serving sales.db (customers, orders) and hr.db.
        /// </summary>
        private static void StartOnBridge(Action<AppDelegate, MainGridScreenController, TestBridge> tryIt)
        {
            // The customers are inserted with id 2 first, so the ordered query below has a visible
            // effect. hr.db gets an empty script, and the using disposes the bridge after tryIt
            // returns.
            using var bridge = new TestBridge(("sales.db", "CREATE TABLE customers (id INTEGER, name TEXT); CREATE TABLE orders (id INTEGER); INSERT INTO customers VALUES (2, 'bo'), (1, 'al');"), ("hr.db", ""));
            var app = Start(database => database.Bridges.Add(new Bridge { LocalIP = "127.0.0.1", Port = bridge.Port }));
            tryIt(app, FirstScreen(app), bridge);
        }

        [Fact]
        public void StartShowsTheStoredBridgesDatabasesWhereARowsTapMeetsThePurchaseCheckTheSearchNarrowsTheListAndAQueryRunsOnTheSelectedDatabaseItsResultMailedAsCsv() => StartOnBridge((app, grid, bridge) =>
        {
            // The list is expected in name order, hr.db before sales.db, even though the bridge
            // was given sales.db first.
            Assert.Equal(new[] { "hr.db", "sales.db" }, grid.GridView.ViewData.Cast<TableModel>().Select(row => row.Name));
            Assert.Equal(Environment.MachineName, grid.Title);

            // Row 1 is sales.db, and tapping it should raise the alert asking for the store
            // button.
            TapRow(grid, 1);
            Assert.Equal(EvviVio.Messages.Resources.pleaseTouchStoreButton, Alert());

            grid.SearchBar.BecomeFirstResponder();
            // The text "sal" matches only sales.db, and cancelling the search restores both rows.
            grid.SearchBar.Delegate.TextChanged(grid.SearchBar, "sal");
            Assert.Equal(new[] { "sales.db" }, Shown(grid));
            grid.SearchBar.Delegate.CancelButtonClicked(grid.SearchBar);
            Assert.Equal(new[] { "hr.db", "sales.db" }, Shown(grid));

            // Item 1 is selected so that the query runs on sales.db.
            grid.GridView.SelectItem(NSIndexPath.FromItemSection(1, 0), false, UICollectionViewScrollPosition.None);
            Press(grid, EvviVio.Enumeration.ButtonType.Query);
            var query = Assert.IsType<QueryScreenController>(((UINavigationController)grid.PresentedViewController).TopViewController);
            query.QueryText = "SELECT name FROM customers ORDER BY id";
            RunUntil(() => query.QueryText != "");
            var views = query.View.Subviews.SelectMany(v => v.Subviews.Prepend(v)).ToList();
            views.OfType<UIButton>().First().SendActionForControlEvents(UIControlEvent.TouchUpInside);
            // An alert on the grid also ends the wait, so a failed query surfaces as an assertion
            // rather than a hang.
            RunUntil(() => views.OfType<UITextView>().Last().Text != "" || grid.PresentedViewController is UIAlertController);
            Assert.Equal("Success", views.OfType<UITextView>().Last().Text);
            views.OfType<UIButton>().Last().SendActionForControlEvents(UIControlEvent.TouchUpInside);
            var result = Assert.IsType<TabularDataScreenController>(query.NavigationController.TopViewController);
            // ORDER BY id puts al (id 1) before bo (id 2), which reverses the insert order.
            Assert.Equal(new[] { "al", "bo" }, Shown(result));
            // Its Send menu's one entry, Mail table, mails its rows as CSV, the file attached.
            Press(result, EvviVio.Enumeration.ButtonType.Send);
            // Each tap picks row 0 of whichever selection screen is on top of the result's
            // navigation stack.
            TapRow((SelectScreenController)result.NavigationController.TopViewController, 0);
            TapRow((SelectScreenController)result.NavigationController.TopViewController, 0);
            RunUntil(() => result.PresentedViewController != null);
            var mail = (MessageUI.MFMailComposeViewController)Presented(result);
            var csv = mail.Attachments.Single();
            // The expected CSV has the header name followed by one row per customer, each line
            // ending in CRLF.
            Assert.Equal(("Table.csv", "name\r\nal\r\nbo\r\n", EvviVio.Messages.Resources.pleaseFindTheAttachmentAsCsvFile), (csv.FileName, System.Text.Encoding.UTF8.GetString(csv.Data.ToArray()), mail.MessageBody));
            // The presented query screen is dismissed so that the grid's own buttons can be
            // pressed again.
            grid.DismissViewController(false, null);

            // Refresh asks the bridge for the list again.
            bridge.Sql("new.db", "");
            Press(grid, EvviVio.Enumeration.ButtonType.Refresh);
            // The null-conditional guards the moments when ViewData is null while the list
            // reloads.
            RunUntil(() => grid.GridView.ViewData?.Count == 3);
            Assert.Equal(new[] { "hr.db", "new.db", "sales.db" }, Shown(grid));
        });
    }
}
