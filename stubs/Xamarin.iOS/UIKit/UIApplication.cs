// Stand-in for UIKit.UIApplication (Xamarin.iOS): the running app. Main plays the launch and
// returns, as nothing is drawn and no event comes on this machine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Foundation;

namespace UIKit
{
	public class UIApplication : NSObject
	{
		static UIApplication sharedApplication = new UIApplication ();

		/// <summary>The status bar, which the host keeps to itself; read by key ("statusBar").</summary>
		UIView statusBar { get; } = new UIView ();

		public static UIApplication SharedApplication {
			get { return sharedApplication; }
		}

		public UIApplicationDelegate Delegate { get; set; }

		public UIWindow KeyWindow { get; internal set; }

		/// <summary>The URLs handed to the system to open, in order.</summary>
		public List<NSUrl> OpenedUrls { get; } = new List<NSUrl> ();

		public virtual bool OpenUrl (NSUrl url)
		{
			OpenedUrls.Add (url);
			return true;
		}

		/// <summary>
		/// Creates the delegate class registered under delegateClassName in the loaded assemblies,
		/// makes it the delegate of a new shared application, calls FinishedLaunching and
		/// OnActivated, runs what was queued for the main thread, and returns.
		/// </summary>
		public static void Main (string[] args, string principalClassName, string delegateClassName)
		{
			Type delegateType = AppDomain.CurrentDomain.GetAssemblies ()
				.Where (a => a.GetReferencedAssemblies ().Any (r => r.Name == typeof (UIApplication).Assembly.GetName ().Name))
				.SelectMany (a => a.GetTypes ())
				.First (t => t.GetCustomAttribute<RegisterAttribute> (false)?.Name == delegateClassName);

			sharedApplication = new UIApplication ();
			sharedApplication.Delegate = (UIApplicationDelegate)Activator.CreateInstance (delegateType);
			sharedApplication.Delegate.FinishedLaunching (sharedApplication, null);
			sharedApplication.Delegate.OnActivated (sharedApplication);

			while (MainQueue.TryDequeue (out Action action))
				action ();
		}

		/// <summary>The app's windows: the stand-in shows one, its key window.</summary>
		public UIWindow[] Windows {
			get { return KeyWindow == null ? new UIWindow[0] : new[] { KeyWindow }; }
		}
	}
}
