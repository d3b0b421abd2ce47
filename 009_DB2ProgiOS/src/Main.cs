using UIKit;
using ProgLib;
using Foundation;
using ProgLib.Instruments;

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
        /// The start: hands the library its theme and shows the window, whose root is the
        /// navigation controller that every screen is pushed on.
        /// </summary>
        public override bool FinishedLaunching(UIApplication application, NSDictionary launchOptions)
        {
            Theme = new Theme();
            Theme.LoadStyle();

            Window = new UIWindow(UIScreen.MainScreen.Bounds);
            Window.RootViewController = new UINavigationController();
            Window.MakeKeyAndVisible();

            return true;
        }
    }
}
