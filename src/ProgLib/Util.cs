using System;
using Foundation;
using UIKit;
using ProgLib.Instruments;

namespace ProgLib
{
	/// <summary>
	/// Helpers that every screen uses.
	/// </summary>
	public static class Util
	{
		/// <summary>
		/// The colour laid over the screen behind a popup: black, at a third.
		/// </summary>
		public static UIColor UIWindowsOverlayColor { get; } = UIColor.Black.ColorWithAlpha((float)0.33);

		/// <summary>
		/// Writes the exception to the log (MessageHelper.LogException); the sender is the object
		/// it was caught in.
		/// </summary>
		public static void LogException(object sender, Exception ex)
		{
			MessageHelper.LogException(ex);
		}

		/// <summary>
		/// The value as the type asks (Convert.ChangeType).
		/// </summary>
		public static object Convert<T>(object value)
		{
			return System.Convert.ChangeType(value, typeof(T));
		}

		public static System.Threading.Tasks.Task Delay(int milliseconds)
		{
			return System.Threading.Tasks.Task.Delay(milliseconds);
		}

		public static void Dispose(NSObject obj)
		{
			obj?.Dispose();
		}
	}
}
