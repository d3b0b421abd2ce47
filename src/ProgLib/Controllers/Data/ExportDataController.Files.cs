using System;
using ProgLib.Controllers.Screen;
using ProgLib.Enumeration;
using ProgLib.Enumerations;
using ProgLib.Instruments;
using FileInfo = EvviVio.Model.Gui.FileInfo;

namespace ProgLib.Controllers.Data;

public partial class ExportDataController
{
    private void ShowFileSelector(FileInfo fileInfo, string title, string startupDir, Action<FileInfo> action, bool save)
    {
        ShowFileSelector(GridScreenController, fileInfo, title, startupDir, action);
    }

    /// <summary>
    /// The file browser over the grid names the file: the device's (no startup folder) or the
    /// server's from startupDir. The file named is the selected file; it goes to action, saved on
    /// the device or sent to the server as the browser is. The row detail's export shares it.
    /// </summary>
    internal static void ShowFileSelector(GridScreenController grid, FileInfo fileInfo, string title, string startupDir, Action<FileInfo> action)
    {
        Action<FileInfo> named = chosen =>
        {
            UIController.SelectedFile = System.IO.Path.GetFileNameWithoutExtension(chosen.LocalFileName) + System.IO.Path.GetExtension(UIController.SelectedFile);
            fileInfo.ExportMethod ??= ExportConstants.EXPORT_METHOD_STANDARD;
            fileInfo.FileDirection = startupDir == null ? Constants.SERVER_TO_DEVICE : Constants.DEVICE_TO_SERVER;
            fileInfo.Path = startupDir ?? fileInfo.Path;
            action(fileInfo);
        };
        if (startupDir == null)
            grid.ShowFileBrowser(FileBrowserType.Save, fileInfo.Name, named, title);
        else
            grid.ShowRemoteFileBrowser(FileBrowserType.Save, fileInfo.Name, startupDir, named, title);
    }

    private void ShowUploadProgress()
    {
        ShowUploadProgress(GridScreenController);
    }

    private void EndUploadProgress(bool success)
    {
        EndUploadProgress(GridScreenController, success);
    }

    /// <summary>The grid's busy indicator shows while the file goes.</summary>
    internal static void ShowUploadProgress(GridScreenController grid)
    {
        grid.InvokeOnMainThread(grid.ProgressActivity.ShowProgressDialog);
    }

    /// <summary>The busy indicator goes; a failure is the status.</summary>
    internal static void EndUploadProgress(GridScreenController grid, bool success)
    {
        grid.BeginInvokeOnMainThread(grid.ProgressActivity.HideProgressDialog);
        if (!success)
            UIController.StatusMessage = AppConstants.EXPORT_FAILED;
    }
}
