using System;
using EvviVio.Enumeration;
using ProgLib.Enumeration;
using ProgLib.Enumerations;
using ProgLib.Instruments;
using FileInfo = EvviVio.Model.Gui.FileInfo;

namespace ProgLib.Controllers.Data;

public partial class ExportRowDetailDataController
{
    /// <summary>
    /// The file browser over the row's grid names the file, saved on the device (no startup
    /// folder) or sent to the server's folder; the file named is the selected file.
    /// </summary>
    private void ShowFileSelector(FileInfo fileInfo, string title, string startupDir, Action<FileInfo> action)
    {
        var grid = CallingScreenController.Requester.GridScreenController;
        Action<FileInfo> named = chosen =>
        {
            UIController.SelectedFile = System.IO.Path.GetFileNameWithoutExtension(chosen.LocalFileName) + System.IO.Path.GetExtension(UIController.SelectedFile);
            fileInfo.FileDirection = startupDir == null ? Constants.SERVER_TO_DEVICE : Constants.DEVICE_TO_SERVER;
            action(fileInfo);
        };
        if (startupDir == null)
            grid.ShowFileBrowser(FileBrowserType.Save, fileInfo.Name, named, title);
        else
            grid.ShowRemoteFileBrowser(FileBrowserType.Save, fileInfo.Name, startupDir, named, title);
    }

    private void ShowUploadProgress()
    {
        var grid = CallingScreenController.Requester.GridScreenController;
        grid.InvokeOnMainThread(grid.ProgressActivity.ShowProgressDialog);
    }

    private void EndUploadProgress(bool success)
    {
        var grid = CallingScreenController.Requester.GridScreenController;
        grid.BeginInvokeOnMainThread(grid.ProgressActivity.HideProgressDialog);
        if (!success)
            UIController.StatusMessage = AppConstants.EXPORT_FAILED;
    }
}
