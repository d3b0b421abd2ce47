using System;
using UIKit;

namespace ProgLib.Instruments
{
	/// <summary>Makes the server kinds' dialogs: an alert and a list of a server's tables.</summary>
	public static class DialogFactory
	{
		public static Alert CreateAlert() => new Alert();

		public static TableList CreateTableList() => new TableList();

		/// <summary>An alert: a message, or a question whose positive answer runs its handler.</summary>
		public class Alert
		{
			public void ShowMessage(object message) => MessageHelper.ShowMessage(message?.ToString());

			public void ShowAlert(string title, string message, string themeScheme, EventHandler negative, EventHandler positive)
			{
				MessageHelper.ConfirmMessage(title, message, ResourceManager.OkButtonText, EvviVio.Messages.Resources.cancel, () => positive(this, EventArgs.Empty));
			}
		}

		/// <summary>The list of a server's tables under its caption.</summary>
		public class TableList
		{
			public void ShowList(UIViewController viewController, string caption, string server, string port, string serverType)
			{
				MessageHelper.ShowMessage(caption + "\n" + server + (string.IsNullOrEmpty(port) ? "" : ":" + port) + " " + serverType);
			}
		}
	}
}
