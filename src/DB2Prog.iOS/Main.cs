using System.Linq;
using UIKit;
using ProgLib;
using ProgLib.Bridge;
using Foundation;
using EvviVio.Model;
using ProgLib.Instruments;
using ProgLib.Session;
using ProgLib.DB2;
using ProgLib.Controllers.Screen;
using EvviVio.Enumeration;
using System;

namespace DB2Prog.iOS
{
    public class Application
    {
        // This is the main entry point of the application.
        static void Main(string[] args)
        {
            UIApplication.Main(args, null, "AppDelegate");
        }
    }

    /// <summary>
    /// Exported to the Objective-C runtime under the name "AppDelegate".
    /// </summary>
    [Register("AppDelegate")]
    public class AppDelegate : ProgLibApplication
    {
        /// <summary>
        /// The start: opens the local database (created when missing), hands the library its
        /// preferences, the bridge (its address and credential) and the theme, and shows the window,
        /// whose root is the navigation controller that every screen is pushed on, holding the
        /// DB2 database grid.
        /// </summary>
        public override bool FinishedLaunching(UIApplication application, NSDictionary launchOptions)
        {
            using (var database = new EvviVioContext())
            {
                // The context stores the first row when it creates the database.
                Preferences = database.Preferences.FirstOrDefault();

                // Single and matrix requests go to the stored bridge's one address.
                var bridge = database.Bridges.FirstOrDefault();
                MetaSingleton.Instance.CurrentCredential = bridge;
                if (bridge != null)
                {
                    BridgeCaller.SetBridgeUrl(bridge);
                    BridgeCaller.UrlBridgeMatrix = UrlBridgeMatrix = UrlBridge = bridge.Url.Replace("~", string.Empty);
                }
            }

            Theme = new Theme();
            Theme.LoadStyle();

            Window = new UIWindow(UIScreen.MainScreen.Bounds);
            // The first screen: the DB2 server's database grid, which loads its list from the bridge.
            var grid = (MainGridScreenController)Activator.CreateInstance(BaseScreenController.AppScreen["ItemGridScreenController"].ScreenController);
            grid.Screen = new DB2BridgeScreenData { DataController = typeof(DB2ServerDataController), ButtonsType = new[] { ButtonType.Rows, ButtonType.Refresh, ButtonType.Query, ButtonType.Settings } };
            Window.RootViewController = new UINavigationController(grid);
            Window.MakeKeyAndVisible();

            return true;
        }
    }
}
