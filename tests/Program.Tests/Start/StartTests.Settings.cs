/*
 * Drives the bridges grid and the preferences screen of a started app, and checks what they write
 * to the local database by starting again and reading it back. The bridges test seeds one bridge
 * before start, loads it into a BridgeDataController, then walks GetToken through its menu and
 * no-menu paths and applies an edit through the bridge's detail. The preferences test opens the
 * settings menu, picks themes and saves, logs in and out on the bridge, and a fresh start then
 * reads the saved themes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvviVio.Enumeration;
using EvviVio.Messages;
using EvviVio.Model;
using EvviVio.Model.Database;
using EvviVio.Model.Screens;
using Foundation;
using ProgLib.Bridge;
using ProgLib.Controllers.Data;
using ProgLib.Controllers.Detail;
using ProgLib.Controllers.Screen;
using ProgLib.Generic;
using ProgLib.Model;
using Syncfusion.SfBusyIndicator.iOS;
using UIKit;
using Xunit;
using static Program.Tests.Screens.CoreScreenTests;

namespace Program.Tests.Start
{
    /// <summary>
    /// What the bridge and preferences screens store in the local database, read by the next start.
    /// </summary>
    public partial class StartTests
    {
        /// <summary>
        /// Wraps a data controller in a grid whose only button is Rows and pushes it without
        /// animation.
        /// </summary>
        static MainGridScreenController Pushed(UINavigationController navigation, BaseDataController dataController)
        {
            var grid = new MainGridScreenController { Screen = new ScreenData { ButtonsType = new[] { ButtonType.Rows } }, DataController = dataController };
            navigation.PushViewController(grid, false);
            return grid;
        }

        [Fact]
        public void TheBridgesGridListsTheStoredBridgesAsksTheBridgeForAReportAndKeepsAnEditAfterARestart()
        {
            using (var bridge = new TestBridge(("test.db", "CREATE TABLE queries (MC INTEGER, Name TEXT); INSERT INTO queries VALUES (5, 'report');")))
            {
                // Start seeds the local database through the callback before the app starts, here
                // with one bridge on the test bridge's port.
                var app = Start(database => database.Bridges.Add(new Bridge { Name = "main", LocalIP = "127.0.0.1", Port = bridge.Port, LastEDate = new DateTime(2024, 5, 6, 7, 8, 0) }));
                var navigation = (UINavigationController)app.Window.RootViewController;
                List<object> stored;
                // A new context reads back what the start left stored.
                using (var database = new EvviVioContext())
                    stored = database.Bridges.ToList<object>();
                var bridges = new BridgeDataController
                {
                    Rows = stored,
                    LoadedParent = new LoadedParent { Child = new Identified { Name = "Sales" }, Event = new Identified { ChdId = 5 } },
                    Message = new BridgeDataController.ReportMessage { Action = BridgeDataController.Action.Print },
                    Settings = { ("Mail", "3,7"), ("Send slow", "7") }
                };
                var grid = Pushed(navigation, bridges);
                grid.Session["DatabaseName"] = "test.db";
                Assert.Equal(new[] { "Name", "Last Edit Date", "Last Access Date", "Active", "Grid", "Chart" }, grid.GridView.Columns.Select(c => c.Text));
                // LastEDate prints as year-month-day and hour:minute; a null access date prints as
                // empty text.
                Assert.Equal(("2024-05-06 07:08", ""), (bridges.FormatColumns["LastEDate"](((Bridge)stored[0]).LastEDate), bridges.FormatColumns["LastAccDate"](null)));
                Assert.Equal("main", ((Bridge)grid.GridView.ItemAt<object>(0)).Name);

                // Several mail settings: the report's setting is chosen from a menu.
                var hud = grid.View.Subviews.OfType<SFBusyIndicator>().Single();
                // With two settings, GetToken sets the busy title and presents a menu of the
                // setting names instead of going on.
                bridges.GetToken(stored[0]);
                Assert.Equal("Preparing report", hud.Title);
                Assert.Equal(new[] { "Mail", "Send slow" }, ((VerticalMenuScreenController)grid.PresentedViewController).PopupItems.Select(i => i.Menu));
                grid.DismissViewController(false, null);
                // None: the report goes straight to the purchase check, which refuses it.
                bridges.Settings = new List<(string, string)> { ("Mail", "17") };
                bridges.GetToken(stored[0]);
                Assert.Equal("Loading data", hud.Title);
                Assert.Equal(Resources.pleaseTouchStoreButton, ((UIAlertController)navigation.PresentedViewController).Message);
                navigation.DismissViewController(false, null);

                // The bridge's detail applies the edit it is opened with to the local database.
                grid.ShowDetail(new Bridge { Id = ((Bridge)stored[0]).Id, LocalIP = "127.0.0.1", Port = 1 }, typeof(BridgeDetailScreenController));
                Assert.IsType<BridgeDetailScreenController>(grid.PresentedViewController);
                Assert.Equal("http://127.0.0.1:1/", Start(database => { }).UrlBridge);
            }
        }

        [Fact]
        public void TheFirstScreensSettingsMenuOpensThePreferencesWhoseThemesAndSaveTheNextStartReadsLogsInOnTheBridgeAndLogsOutOnce() => StartOnBridge((app, grid, bridge) =>
        {
            // Opens the settings menu, takes its items, chooses one and checks that the menu
            // window has closed.
            string[] Settings(int item)
            {
                Press(grid, ButtonType.Settings);
                var items = MenuItems(out var choose);
                choose(item);
                Assert.IsNotType<PopupWindow>(UIApplication.SharedApplication.KeyWindow);
                return items;
            }
            // Item 0 opens the preferences; items 1 and 2 log in and log out.
            Assert.Equal(new[] { "\ue606", "Login", "Logout" }, Settings(0));
            var detail = Assert.IsType<PreferencesDetailScreenController>(grid.PresentedViewController);
            // The detail edits the app's own Preferences object, so saving writes that same
            // object.
            Assert.Same(app.Preferences, detail.Data);
            // Selects the table row whose entry field maps to the given model field, as a tap
            // would.
            void TapOn(string field) => detail.TableView.Delegate.RowSelected(detail.TableView, NSIndexPath.FromRowSection(detail.EntryFields.FindIndex(f => f.ModelField == field), 0));
            // The bar theme, empty at a first start, offers the app's themes.
            TapOn("BarTheme");
            Assert.Equal(new[] { "Default", "Blue" }, ((VerticalMenuScreenController)detail.PresentedViewController).PopupItems.Select(i => i.Menu));
            // Item 1, Blue, sets the bar theme and with it the app theme checked below.
            Choose(detail, 1);
            detail.Set("ImageTheme", "Dark");
            TapOn("ImageTheme");
            Assert.Equal(ProgTheme.Blue, ProgSettings.Instance.AppTheme);
            detail.Set("TilesTheme", "Tiles");
            Press(detail, ButtonType.Save);

            // Clearing the token first makes the poll wait for a new login's token.
            BridgeCaller.Token = null;
            Settings(1);
            RunUntil(() => BridgeCaller.Token != null);
            // A login yields a token of 32 lowercase hex digits.
            Assert.Matches("^[0-9a-f]{32}$", BridgeCaller.Token);
            Settings(2);
            Assert.Null(BridgeCaller.Token);
            // A second logout finds no token and only shows an alert.
            Settings(2);
            Assert.Equal("You are already logged out", Alert());
            // A login the bridge does not answer shows its error and takes the busy indicator away.
            var hud = grid.View.Subviews.OfType<SFBusyIndicator>().Single();
            // Waits for the busy indicator from the earlier login to go, so the checks below see
            // only this login's indicator.
            RunUntil(() => !hud.IsVisible);
            BridgeCaller.UrlBridge = "http://127.0.0.1:1/";
            Settings(1);
            RunUntil(() => app.Window.RootViewController.PresentedViewController is UIAlertController && !hud.IsVisible);
            Alert();
            Assert.False(hud.IsVisible);

            // A new start reads the preferences back from the local database.
            var preferences = Start(database => { }).Preferences;
            Assert.Equal(("Blue", "Dark", "Tiles"), (preferences.BarTheme, preferences.ImageTheme, preferences.TilesTheme));
            Assert.Equal(ProgTheme.Blue, ProgSettings.Instance.AppTheme);
        });
    }
}
