using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using ProgLib.Bridge;
using ProgLib.Instruments;
using ProgLib.Model;
using CoreGraphics;
using EvviVio.Enumeration;
using EvviVio.Model.Bridges;
using EvviVio.Model.Screens;
using ProgLib.Controllers.Data;
using ProgLib.Controllers.Screen;
using ProgLib.Enumerations;
using FileInfo = EvviVio.Model.Gui.FileInfo;

namespace ProgLib.Generic
{
	/// <summary>
	/// Makes the popup in which a file is chosen to open or to save.
	/// </summary>
	public static class FileBrowserFactory
	{
		/// <summary>
		/// The popup holds the local file browser, shown over the screen: a grid of the files of
		/// FileManager's home folder and the name of the file, which starts as defaultFileName and
		/// is handed to openSaveAction. With startupDir, the remote browser lists that folder of the
		/// server instead, as the bridge's file manager gives it (ListRemoteFolder).
		/// </summary>
		public static PopupScreenController New(OrientationScreenController screenController, FileBrowserType fileBrowserType,
			string defaultFileName, Action<FileInfo> openSaveAction, string title, string startupDir = null)
		{
			var fileBrowser = startupDir == null ? new FileBrowserScreenController() : new RemoteFileBrowserScreenController { StartupDir = startupDir };
			fileBrowser.Title = title;
			fileBrowser.Screen = new ScreenData { ButtonsType = new[] { ButtonType.Rows } };
			fileBrowser.CallingScreenController = screenController;
			fileBrowser.OpenSave = openSaveAction;
			if (startupDir != null)
			{
				fileBrowser.DataController = new RemoteFileBrowserDataController { ScreenController = fileBrowser, Rows = new List<object>() };
			}
			else
			{
				fileBrowser.DataController = new LocalFileBrowserDataController { ScreenController = fileBrowser };
				fileBrowser.DataController.LoadData(fileBrowser.Parent);
			}
			screenController.ShowPopupScreenController(fileBrowser, new CGSize(600, 400), PopupArrowType.Top, screenController.View, CGPoint.Empty, true, true);
			fileBrowser.FileName = defaultFileName;
			// Asked once the browser is shown, whose busy indicator shows while it waits.
			if (startupDir != null)
				ListRemoteFolder(fileBrowser, startupDir);
			return screenController.PopupScreenController;
		}

		/// <summary>
		/// Asks the bridge's file manager for the folder's entries; they are the browser's rows, a
		/// row's values by name, shown once they are in. A failure is shown as a message.
		/// </summary>
		static void ListRemoteFolder(FileBrowserScreenController fileBrowser, string folder)
		{
			BridgeCaller.Execute(new BridgeRequest(BridgeScreenFactory.ClassFileBrowser)
			{
				RequestType = RequestType.Single,
				BridgeMethod = BridgeScreenFactory.MethodGetDirectoryContents,
				MethodParameters = new List<object> { folder },
				SingleRequest = new SingleRequest { Id = "1" },
				Delegate = fileBrowser,
				BridgeResponseHandler = response => fileBrowser.BeginInvokeOnMainThread(() =>
				{
					var single = response.SingleResponse;
					if (single == null || !single.Success)
					{
						MessageHelper.ShowMessage(single?.Message ?? response.Exception?.Message, true);
						return;
					}
					fileBrowser.DataController.Rows = single.Rows.Select(row => row is JObject entry ? entry.ToObject<Dictionary<string, object>>() : row).ToList();
					fileBrowser.LoadData();
				})
			});
		}
	}
}
