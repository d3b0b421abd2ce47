using System;
using System.Threading.Tasks;
using UIKit;
using ProgLib.Controllers.Screen;
using ProgLib.Instruments;

namespace ProgLib.Helpers
{
	/// <summary>
	/// The progress of work for the screen on top of the app's navigation controller: its progress
	/// indicator shows while the work runs.
	/// </summary>
	public static class ProgressHelper
	{
		static OrientationScreenController Screen => Stage.TopScreen as OrientationScreenController;

		/// <summary>
		/// Shows the screen's progress indicator and starts the work; the work calls Close when it
		/// ends.
		/// </summary>
		public static void Process(string message, Func<Task> work)
		{
			var screen = Screen;
			screen?.InvokeOnMainThread(screen.ShowProgressDialog);
			work();
		}

		public static void Close()
		{
			var screen = Screen;
			screen?.BeginInvokeOnMainThread(screen.HideProgressDialog);
		}
	}

	/// <summary>
	/// The app's alerts, shown through MessageHelper.
	/// </summary>
	public class PlatformClient
	{
		public static PlatformClient Instance { get; } = new PlatformClient();

		public void ShowAlert(string message, UIAlertControllerStyle style = UIAlertControllerStyle.Alert)
		{
			MessageHelper.ShowMessage(message);
		}
	}

	/// <summary>
	/// The device's connection: the app's requests go to the bridge, whose answer tells when it
	/// is not reached, so the work runs at once.
	/// </summary>
	public class InternetHelper
	{
		public static InternetHelper Instance { get; } = new InternetHelper();

		public void CheckForInternetConnection(Action work)
		{
			work();
		}
	}
}
