using System;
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
		/// The popup holds the local file browser, or the remote one from startupDir when that is
		/// given. Those browsers are grid screens, which are not in the build yet, so no browser
		/// can be made.
		/// </summary>
		public static PopupScreenController New(OrientationScreenController screenController, FileBrowserType fileBrowserType,
			string defaultFileName, Action<FileInfo> openSaveAction, string title, string startupDir = null)
		{
			throw new NotSupportedException("The file browsers are grid screens, which are not in the build yet.");
		}
	}
}
