using System;
using CoreGraphics;
using EvviVio.Enumeration;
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
		/// is handed to openSaveAction. The remote browser, from startupDir, is not in the build
		/// yet.
		/// </summary>
		public static PopupScreenController New(OrientationScreenController screenController, FileBrowserType fileBrowserType,
			string defaultFileName, Action<FileInfo> openSaveAction, string title, string startupDir = null)
		{
			if (startupDir != null)
				throw new NotSupportedException("The remote file browser is not in the build yet.");
			var fileBrowser = new FileBrowserScreenController
			{
				Title = title,
				Screen = new ScreenData { ButtonsType = new[] { ButtonType.Rows } },
				CallingScreenController = screenController,
				OpenSave = openSaveAction
			};
			fileBrowser.DataController = new LocalFileBrowserDataController { ScreenController = fileBrowser };
			fileBrowser.DataController.LoadData(fileBrowser.Parent);
			screenController.ShowPopupScreenController(fileBrowser, new CGSize(600, 400), PopupArrowType.Top, screenController.View, CGPoint.Empty, true, true);
			fileBrowser.FileName = defaultFileName;
			return screenController.PopupScreenController;
		}
	}
}
