using System;
using FileInfo = EvviVio.Model.Gui.FileInfo;

namespace ProgLib.Controllers.Data;

/// <summary>
/// The row's export names its file and shows its progress over the row's grid, as the grid's
/// export does.
/// </summary>
public partial class ExportRowDetailDataController
{
    private void ShowFileSelector(FileInfo fileInfo, string title, string startupDir, Action<FileInfo> action)
    {
        ExportDataController.ShowFileSelector(CallingScreenController.Requester.GridScreenController, fileInfo, title, startupDir, action);
    }

    private void ShowUploadProgress()
    {
        ExportDataController.ShowUploadProgress(CallingScreenController.Requester.GridScreenController);
    }

    private void EndUploadProgress(bool success)
    {
        ExportDataController.EndUploadProgress(CallingScreenController.Requester.GridScreenController, success);
    }
}
