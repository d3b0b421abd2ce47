// Stand-in for UIKit.UIApplicationDelegate (Xamarin.iOS): what the app does when the host
// launches, activates, sends to the background or ends it.
using Foundation;

namespace UIKit
{
	public class UIApplicationDelegate : NSObject
	{
		public virtual UIWindow Window { get; set; }

		public virtual bool FinishedLaunching (UIApplication application, NSDictionary launchOptions)
		{
			return true;
		}

		public virtual void OnActivated (UIApplication application)
		{
		}

		public virtual void OnResignActivation (UIApplication application)
		{
		}

		public virtual void DidEnterBackground (UIApplication application)
		{
		}

		public virtual void WillEnterForeground (UIApplication application)
		{
		}

		public virtual void WillTerminate (UIApplication application)
		{
		}
	}
}
