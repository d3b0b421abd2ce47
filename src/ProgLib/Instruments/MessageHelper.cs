/*
 * Shows alerts, asks for confirmation and logs exceptions. Each alert is built inside
 * InvokeOnMainThread, so callers on any thread can use it, and is presented from the root view
 * controller of the app's first window after that controller is tinted. Every button handler
 * disposes and clears the shared invoker field. LogException writes to FileManager's log instead
 * of the screen.
 */
using System;
using System.Collections.Generic;
using Foundation;
using UIKit;
using EvviVio.Instruments;

namespace ProgLib.Instruments
{
    public static class MessageHelper
    {
		private static NSObject invoker;
        public static void ShowMessage(string message, bool error = false)
        {
            UIApplication.SharedApplication.InvokeOnMainThread(delegate
            {
				// The error flag picks only the title: the error string when true, the information
				// string otherwise.
				UIAlertController alertController = UIAlertController.Create(error ? ResourceManager.ErrorString : ResourceManager.MessageString, message, UIAlertControllerStyle.Alert);
				UIAlertAction okAction = UIAlertAction.Create(ResourceManager.OkButtonText, UIAlertActionStyle.Default, obj => { invoker?.Dispose(); invoker = null; });
				alertController.AddAction(okAction);
				UIViewController viewController = UIApplication.SharedApplication.Windows[0].RootViewController;
				// ThemeManager has no UIViewController overload, so this is UIKitMixin's
				// ApplyTheme, which sets the view's tint to the bar colour.
				viewController.ApplyTheme();
				viewController.PresentViewController(alertController, true, null);

			});
        }

		public static void ShowException(Exception ex)
        {
            UIApplication.SharedApplication.InvokeOnMainThread(delegate
            {
				// The same SimplifyException text that LogException writes, so the alert matches
				// the log entry.
				UIAlertController alertController = UIAlertController.Create(ResourceManager.ErrorString, ex.SimplifyException(), UIAlertControllerStyle.Alert);
				UIAlertAction okAction = UIAlertAction.Create(ResourceManager.OkButtonText, UIAlertActionStyle.Default, obj => { invoker?.Dispose(); invoker = null; });
				alertController.AddAction(okAction);
				UIApplication.SharedApplication.Windows[0].RootViewController.ApplyTheme();
				UIApplication.SharedApplication.Windows[0].RootViewController.PresentViewController(alertController, true, null);
            });
        }

		public static void ConfirmMessage(string title, string message, string okText, string cancelText, Action successAction)
        {
            UIApplication.SharedApplication.InvokeOnMainThread(delegate
            {
				UIAlertController alertController = UIAlertController.Create(title, message, UIAlertControllerStyle.Alert);
				UIAlertAction cancelAction = UIAlertAction.Create(cancelText, UIAlertActionStyle.Cancel, obj => { invoker?.Dispose(); invoker = null; });
				cancelAction.ApplyTheme();
				// The success action runs only when the ok button is tapped, and before invoker is
				// cleared.
				UIAlertAction okAction = UIAlertAction.Create(okText, UIAlertActionStyle.Default, obj => { successAction(); invoker?.Dispose(); invoker = null; });
				okAction.ApplyTheme();
				alertController.AddAction(cancelAction);
				alertController.AddAction(okAction);
				UIApplication.SharedApplication.Windows[0].RootViewController.ApplyTheme();
				UIApplication.SharedApplication.Windows[0].RootViewController.PresentViewController(alertController, true, null);
            });
        }

        public static void LogException(Exception ex)
        {
			FileManager.LogMessage(ex.SimplifyException());
        }

        public static void ShowMessage(List<string> messages, bool error = false)
        {
                // Joined with a bare comma, so the messages a and b show as a,b.
                string message = string.Join(",", messages);
                ShowMessage(message, error);
        }
    }
}
