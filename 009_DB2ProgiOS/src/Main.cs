using UIKit;
using ProgLib;
using Foundation;

namespace DB2Prog.iOS
{
    public class Application
    {
        // This is the main entry point of the application.
        static void Main(string[] args)
        {
        }
    }

    /// <summary>
    /// Exported to the Objective-C runtime under the name "AppDelegate".
    /// </summary>
    [Register("AppDelegate")]
    public class AppDelegate : ProgLibApplication
    {
    }
}
