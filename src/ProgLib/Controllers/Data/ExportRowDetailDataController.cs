/*
 * Exports the property list of one row detail as CSV, XLS or PDF, each LocalProperties pair
 * becoming a name and value row. It follows the same menu, selector, save and upload path as the
 * grid export but has no size check. ShowMenu lists three formats and SelectHandler saves by
 * index. Export hands the bytes to a selector whose result reaches SaveFile, which opens a file
 * selector. SaveFileSystemFile saves locally or shows an upload option menu. After a successful
 * local save, SetServerOptions may send a record request, then uploads the file and writes export
 * details to the key-value store.
 */
using System;using System.Collections.Generic;using System.IO;using System.Linq;
using EvviVio.Messages;using EvviVio.Model.Bridges;using System.Threading.Tasks;
using ProgLib.Controllers.Screen;using ProgLib.Enumeration;using ProgLib.Instruments;using ProgLib.Model;
using FileInfo = EvviVio.Model.Gui.FileInfo;
namespace ProgLib.Controllers.Data;

public partial class ExportRowDetailDataController
{
    /// <summary>
    /// Null once the row detail screen has been collected; every export step reads its properties
    /// and requester through this.
    /// </summary>
    public RowDetailScreenController CallingScreenController => screenControllerReference.TryGetTarget(out var controller) ? controller : null;
    private readonly WeakReference<RowDetailScreenController> screenControllerReference;
    private SelectScreenController selectScreenController;
    public ExportRowDetailDataController(RowDetailScreenController callingScreenController)
    {screenControllerReference = new WeakReference<RowDetailScreenController>(callingScreenController);}
    /// <summary>
    /// The items are added CSV, XLS, PDF so their positions match the indexes SelectHandler uses.
    /// The menu is shown over the screen that launched the row detail.
    /// </summary>
    public void ShowMenu()
    {var menu = new Menu{Title = AppConstants.TABLE_EXPORT_CHART_MENU_DETAIL,
            Selected = SelectHandler,
        };
        menu.Items.Add(new MenuItem(AppConstants.TABLE_EXPORT_CSV));
        menu.Items.Add(new MenuItem(AppConstants.TABLE_EXPORT));
        menu.Items.Add(new MenuItem(AppConstants.TABLE_EXPORT_PDF_MENU));
        UIController.ShowMenu(CallingScreenController.LaunchingController, menu, MenuFieldController.SELECT_FLAVOR_VIEWMENU,
            3);}
    /// <summary>
    /// Only the index counts: 0 saves CSV, 1 XLS, 2 PDF, and the menu text is ignored. That lets
    /// the same handler serve the upload option menu opened in SaveFileSystemFile.
    /// </summary>
    private void SelectHandler(string menu, int index)
    {switch(index)
        {case 0:
                SaveCsv(null);
                break;
            case 1:
                SaveXls(null);
                break;
            case 2:
                SavePdf(null);
                break;}}
    /// <summary>
    /// Each property becomes a two-cell row of its Name and its Value's text, with
    /// AppConstants.EMPTY_STRING for a null Value; a pair Qty with Value 42 gives the row Qty, 42.
    /// The column names are PROPERTY_COLUMN and VALUE_COLUMN_HEADER and the headers are PROPERTY
    /// and VALUE. No Viewing is passed, and the closing true marks the mail variant.
    /// </summary>
    private void MailCsv()
    {Mail((title) => CallingScreenController.Requester.PlatformDataController.ExportAsCsvFileBytes(new List<string>{AppConstants.PROPERTY_COLUMN, AppConstants.VALUE_COLUMN_HEADER},
        new List<string>{AppConstants.PROPERTY, AppConstants.VALUE}, null, false,
        CallingScreenController.LocalProperties.Map((pair) => new List<string>(new[]{((PropertyPair) pair).Name,
                    ((PropertyPair) pair).Value == null ? AppConstants.EMPTY_STRING : ((PropertyPair) pair).Value.ToString()}))
            .Cast<List<string>>().ToList(),
        new List<string>{AppConstants.PROPERTY, AppConstants.VALUE},
        new List<string>{AppConstants.PROPERTY, AppConstants.VALUE},
        AppConstants.CSV_FILE_EXTENSION, title, true),
        AppConstants.TABLE_RECORD, Resources.pleaseFindTheAttachmentAsCsvFile, null);}
    /// <summary>
    /// Same rows and columns as MailCsv, produced as XLS bytes.
    /// </summary>
    private void MailXls()
    {Mail((title) => CallingScreenController.Requester.PlatformDataController.ExportAsXlsFileBytes(new List<string>{AppConstants.PROPERTY_COLUMN, AppConstants.VALUE_COLUMN_HEADER},
        new List<string>{AppConstants.PROPERTY, AppConstants.VALUE}, null, false,
        CallingScreenController.LocalProperties.Map((pair) => new List<string>(new[]{((PropertyPair) pair).Name,
                    ((PropertyPair) pair).Value == null ? AppConstants.EMPTY_STRING : ((PropertyPair) pair).Value.ToString()}))
            .Cast<List<string>>().ToList(),
        new List<string>{AppConstants.PROPERTY, AppConstants.VALUE},
        new List<string>{AppConstants.PROPERTY, AppConstants.VALUE},
        AppConstants.XLS_FILE_EXTENSION, title, true),
        AppConstants.TABLE_RECORD, Resources.pleaseFindTheAttachmentAsXlsFile, null);}
    /// <summary>
    /// The PDF export takes the rows first, then PROPERTY and VALUE twice; it gets no column names
    /// and no Viewing.
    /// </summary>
    private void MailPdf()
    {Mail((title) => CallingScreenController.Requester.PlatformDataController.ExportAsPdfFileBytes(
            CallingScreenController.LocalProperties.Map((pair) => new List<string>(new[]{((PropertyPair) pair).Name,
                        ((PropertyPair) pair).Value == null ? AppConstants.EMPTY_STRING : ((PropertyPair) pair).Value.ToString()}))
                .Cast<List<string>>().ToList(),
            new List<string>{AppConstants.PROPERTY, AppConstants.VALUE},
            new List<string>{AppConstants.PROPERTY, AppConstants.VALUE},
            AppConstants.PDF_FILE_EXTENSION, title, true),
        AppConstants.TABLE_RECORD, Resources.pleaseFindTheAttachmentAsPdfFile, null);}
    /// <summary>
    /// Same rows as MailCsv, with the closing flag false; the menu argument is not read.
    /// </summary>
    private void SaveCsv(string menu)
    {Export((title) => CallingScreenController.Requester.PlatformDataController.ExportAsCsvFileBytes(new List<string>{AppConstants.PROPERTY_COLUMN, AppConstants.VALUE_COLUMN_HEADER},
        new List<string>{AppConstants.PROPERTY, AppConstants.VALUE}, null, false,
        CallingScreenController.LocalProperties.Map((pair) => new List<string>(new[]{((PropertyPair) pair).Name,
                    ((PropertyPair) pair).Value == null ? AppConstants.EMPTY_STRING : ((PropertyPair) pair).Value.ToString()}))
            .Cast<List<string>>().ToList(),
        new List<string>{AppConstants.PROPERTY, AppConstants.VALUE},
        new List<string>{AppConstants.PROPERTY, AppConstants.VALUE},
        AppConstants.CSV_FILE_EXTENSION, title, false),
        AppConstants.TABLE_RECORD);}
    private void SaveXls(string menu)
    {Export((title) => CallingScreenController.Requester.PlatformDataController.ExportAsXlsFileBytes(new List<string>{AppConstants.PROPERTY_COLUMN, AppConstants.VALUE_COLUMN_HEADER},
        new List<string>{AppConstants.PROPERTY, AppConstants.VALUE}, null, false,
        CallingScreenController.LocalProperties.Map((pair) => new List<string>(new[]{((PropertyPair) pair).Name,
                    ((PropertyPair) pair).Value == null ? AppConstants.EMPTY_STRING : ((PropertyPair) pair).Value.ToString()}))
            .Cast<List<string>>().ToList(),
        new List<string>{AppConstants.PROPERTY, AppConstants.VALUE},
        new List<string>{AppConstants.PROPERTY, AppConstants.VALUE},
        AppConstants.XLS_FILE_EXTENSION, title, false),
        AppConstants.TABLE_RECORD);}
    private void SavePdf(string menu)
    {Export((title) => CallingScreenController.Requester.PlatformDataController.ExportAsPdfFileBytes(
            CallingScreenController.LocalProperties.Map((pair) => new List<string>(new[]{((PropertyPair) pair).Name,
                        ((PropertyPair) pair).Value == null ? AppConstants.EMPTY_STRING : ((PropertyPair) pair).Value.ToString()}))
                .Cast<List<string>>().ToList(),
            new List<string>{AppConstants.PROPERTY, AppConstants.VALUE},
            new List<string>{AppConstants.PROPERTY, AppConstants.VALUE},
            AppConstants.PDF_FILE_EXTENSION, title, false),
        AppConstants.TABLE_RECORD);}
    /// <summary>
    /// Runs the export on a thread-pool task. A failure is logged, shown as EXPORT_FAILED and ends
    /// the export. There is no empty or oversized check, so any byte array, even an empty one, goes
    /// to the selector, whose result returns to SaveFile.
    /// </summary>
    private async void Export(Func<string, byte[]> exportMethod, string fileName, string title = null)
    {byte[] content;
        try
        {content = await Task.Run(() => exportMethod(title));}
        catch (Exception e)
        {Logger.FormatLogResponse(AppConstants.EXPORT_FAILED, e);
            UIController.StatusMessage = AppConstants.EXPORT_FAILED;
            return;}
        UIController.SelectWithSelector(content, fileName: fileName, selectorHandler: SaveFile);}
    /// <summary>
    /// A failure is only logged. On success the bytes go to the mail selector with TABLE_RECORD,
    /// the email prompt followed by fileName, and the body.
    /// </summary>
    private async void Mail(Func<string, byte[]> exportMethod, string fileName, string body, string title)
    {byte[] content;
        try
        {content = await Task.Run(() => exportMethod(title));}
        catch (Exception e)
        {Logger.FormatLogResponse(AppConstants.EXPORT_FAILED, e);
            return;}
        UIController.SelectWithSelector(content, true, AppConstants.TABLE_RECORD, AppConstants.TABLE_EMAIL_PROMPT + AppConstants.SPACE + fileName, body);}
    /// <summary>
    /// The returned list is not kept; this only opens a save-file selector on EXTERNAL_FILE_PATH
    /// that returns to SaveFileSystemFile.
    /// </summary>
    private void SaveFile(List<string> list)
    {var fileInfo = new FileInfo(ExportConstants.EXTERNAL_FILE_PATH, AppConstants.TABLE_TAG);
        ShowFileSelector(fileInfo, AppConstants.SAVE_FILE, null, SaveFileSystemFile);}
    /// <summary>
    /// For SERVER_TO_DEVICE the content is saved under an empty name; if the save call returns true
    /// the method ends, and its callback later reaches SetServerOptions. A false result, or any
    /// other direction, goes on to the upload option menu. That menu's Configuration casts
    /// MediatorObject directly to Table, so it must be a Table there. fileTypes holds one null
    /// entry for SERVER_TO_DEVICE and none otherwise.
    /// </summary>
    private void SaveFileSystemFile(FileInfo obj)
    {string[] fileTypes;
        var content = UIController.SelectedContent;
        fileTypes = new string[obj.FileDirection == Constants.SERVER_TO_DEVICE ? 1 : 0];
        ShowUploadProgress();
        if (obj.FileDirection == Constants.SERVER_TO_DEVICE)try
        {
            {if (CallingScreenController.Requester.PlatformDataController.SaveFileSystemFile(content,
                    ExportConstants.EXTERNAL_FILE_PATH, AppConstants.EMPTY_STRING, false,
                    success => SetServerOptions(obj, success)))
                    return;}}
        catch (Exception ex)
        {
            // Stores the failure text under KEY_EXCEPTION for the session's Viewing and returns
            // before the upload option menu is shown.
            BrideDexLib.Utils.KeyValueStore.Set(BrideDexLib.Utils.StringUtil.Format(AppConstants.KEY_EXCEPTION, CallingScreenController.Session.Viewing), ExtSysUtils.GetStringFromSystemException(ex));
            UIController.EndTaskFactory();
            UIController.StatusMessage = ex.Message;
            return;}
        string uploadPath = null;
        // obj.UploadPath wins when set; otherwise the record's control URL plus the
        // angle-bracketed store file is used; a row that is not a Record has no control URL.
        uploadPath = BrideDexLib.Utils.StringUtil.IsNull(obj.UploadPath, BrideDexLib.Utils.StringUtil.IsNull((CallingScreenController.MediatorObject as Record)?.ControlAttributes.RelativeURL,
            (CallingScreenController.MediatorObject as Record)?.ControlAttributes.URL) +
                CommFunctions.CalculateRelativeUrl(BrideDexLib.Utils.StringUtil.AngleBracket(CallingScreenController.FilterAttributes.StoreFile)));UIController.ShowTableUploadOptionMenu(CallingScreenController.MediatorObject, UIController.ContentViewController,
            SelectHandler, new Configuration{FilePath = ExportConstants.EXTERNAL_FILE_PATH,
                FileName = BrideDexLib.Utils.StringUtil.GetName(UIController.SelectedFile),
                Extension = Path.GetExtension(UIController.SelectedFile),
                UploadUrl = uploadPath,
                Checksum = ((Table) CallingScreenController.MediatorObject).Checksum });}
    /// <summary>
    /// Runs after a successful local save. A SERVER_TO_DEVICE target with a ServerAction first gets
    /// a plain query for the grid's Viewing, a RecordResponder at the Viewing's URL plus the
    /// action, and a primed requester response, and then the worker is serviced. After that the
    /// file is uploaded in every case that passed the success check.
    /// </summary>
    private void SetServerOptions(FileInfo obj, bool success)
    {
        if (!success)
            return;
        BridgeRequest worker = null;
        // Holds one null entry for SERVER_TO_DEVICE and none otherwise.
        var fileTypes = new string[obj.FileDirection == Constants.SERVER_TO_DEVICE ? 1 : 0];
        if (obj.ServerAction != null && obj.FileDirection == Constants.SERVER_TO_DEVICE)
        {var request = new QueryRequest{IncludesCustom = CallingScreenController.Requester.GridScreenController.Viewing.Viewing.GridIncludesCustom()};
            worker = request.PlainRequest(CallingScreenController.Requester.GridScreenController.Session, CallingScreenController.Requester.GridScreenController.Viewing.Viewing);var parameters = ((Record)CallingScreenController.MediatorObject) == null ?
                new Dictionary<string, object>() : ((Record)CallingScreenController.MediatorObject).ParameterDictionary;var responder = new RecordResponder(MediatorInterfaceController.LoadQueryResponse,
                BrideDexLib.Utils.StringUtil.IsNull(CallingScreenController.Requester.GridScreenController.Viewing.Viewing.RelativeURL,
                    CallingScreenController.Requester.GridScreenController.Viewing.Viewing.URL) +
                obj.ServerAction, ExportConstants.EXPORT_STRING_TABLE);
            CallingScreenController.Requester.PlatformDataController.SetQueryVariables(CallingScreenController.Requester.GridScreenController.Viewing.Viewing, worker, responder);
            CallingScreenController.Requester.Response = new Requester(ExtSysUtils.ReadableToCMaskFormat(worker.RequestFile),
                BrideDexLib.Utils.KeyValueStore.Get(KeyConstants.KEY_DOWNLOAD_DIRECTORY)).ResponsePropertyDictionary;
            TaskController.Instance.Service(CallingScreenController.Requester.GridScreenController.Session, worker, responder);}
        string uploadPath = null;
        // A DEVICE_TO_SERVER target with a ServerAction uploads to the Viewing's URL plus the
        // action; IsNull is then given obj.UploadPath first.
        if (obj.ServerAction != null && obj.FileDirection == Constants.DEVICE_TO_SERVER)uploadPath = BrideDexLib.Utils.StringUtil.IsNull(CallingScreenController.Requester.GridScreenController.Viewing.Viewing.RelativeURL,
            CallingScreenController.Requester.GridScreenController.Viewing.Viewing.URL) + obj.ServerAction;
        uploadPath = BrideDexLib.Utils.StringUtil.IsNull(obj.UploadPath, uploadPath);
        // Only a null path falls back to the Viewing's URL plus the STOREFILE_DEFAULT relative
        // URL; an empty string is used as it is. On success the user is notified with the file
        // name; on failure errors are alerted. Each happens on the main thread after the progress
        // indicator ends.
        CallingScreenController.Requester.PlatformDataController.UploadFile(
            new FileInfo(ExportConstants.EXTERNAL_FILE_PATH,BrideDexLib.Utils.StringUtil.GetName(UIController.SelectedFile),
                Path.GetExtension(UIController.SelectedFile),fileTypes,uploadPath ?? (BrideDexLib.Utils.StringUtil.IsNull(CallingScreenController.Requester.GridScreenController.Viewing.Viewing.RelativeURL,
                    CallingScreenController.Requester.GridScreenController.Viewing.Viewing.URL) +
                CommFunctions.CalculateRelativeUrl(
                    ExtSysUtils.ReadableToCMaskFormat(AppConstants.STOREFILE_DEFAULT))),fileName: BrideDexLib.Utils.StringUtil.GetName(UIController.SelectedFile),
addData: new Dictionary<string, object>{{CacheConstants.CHECKSUM, CallingScreenController.Requester.GridScreenController.Viewing.Viewing.Checksum}}), true,
                success =>
                {
                    EndUploadProgress(success);CallingScreenController.Requester.PlatformDataController.PassControlToMainThread(
                        () =>
                            CallingScreenController.Requester.PlatformDataController.NotifyUser
                                (AppConstants.FILE_UPLOAD_SUCCESSFUL,
                                    System.IO.Path.GetFileName(UIController.SelectedFile)));
                }, success =>
                {
                    EndUploadProgress(success);CallingScreenController.Requester.PlatformDataController.PassControlToMainThread(() => UIController.AlertIfAutoDisplayErrors());
                });BrideDexLib.Utils.KeyValueStore.Set(ExportConstants.KEY_EXPORT_FILENAME, BrideDexLib.Utils.StringUtil.GetName(UIController.SelectedFile) + ExportConstants.POST + HttpUtils.DataExtensionInResponse(CallingScreenController.Session));
        // These store writes run right after the UploadFile call returns, without waiting for
        // either callback. The worker URL is stored as null when no server request was built
        // above.
        BrideDexLib.Utils.KeyValueStore.Set(ExportConstants.KEY_EXPORT_WORKER_URL, worker == null ? null : CallingScreenController.Requester.PlatformDataController.RelativeUrlFrom(worker.ResponseFile));
        BrideDexLib.Utils.KeyValueStore.Set(ExportConstants.KEY_EXPORT_WORKER_TYPE, Path.GetExtension(UIController.SelectedFile));
        // The time elapsed since EPOCH_START, stored as TimeSpan text.
        BrideDexLib.Utils.KeyValueStore.Set(ExportConstants.KEY_EXPORT_UPLOAD_DURATION, DateTime.Now.Subtract(AppConstants.EPOCH_START).ToString());
        BrideDexLib.Utils.KeyValueStore.Set(ExportConstants.KEY_EXPORT_UPLOAD_URL, BrideDexLib.Utils.StringUtil.IsNull(CallingScreenController.Requester.GridScreenController.Viewing.Viewing.RelativeURL,
                CallingScreenController.Requester.GridScreenController.Viewing.Viewing.URL) +
            obj.ServerAction);}
    /// <summary>
    /// Maps a FileInfo to DropFormUtil directives as the grid export does: ClearFirst empties
    /// earlier ones, each non-empty field adds its directive in this order, and the from-address
    /// passes through PerformReplacements.
    /// </summary>
    private void MailFile(FileInfo obj)
    {if (obj.ClearFirst)
            ExportConstants.DropFormUtil.Clear();
        if (BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(obj.CustomBody)) ExportConstants.DropFormUtil.AddDirective(DropFormDirective.CustomBody, obj.CustomBody);
        if (BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(obj.Subject)) ExportConstants.DropFormUtil.AddDirective(DropFormDirective.Subject, obj.Subject);
        if (BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(obj.EmailDevAddress)) ExportConstants.DropFormUtil.AddDirective(DropFormDirective.EmailDevAddress,
                obj.EmailDevAddress);
        if (BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(obj.Recipients)) ExportConstants.DropFormUtil.AddDirective(DropFormDirective.Recipients, obj.Recipients);
        if (BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(obj.UserName)) ExportConstants.DropFormUtil.AddDirective(DropFormDirective.UserName, obj.UserName);
        if (BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(obj.Password)) ExportConstants.DropFormUtil.AddDirective(DropFormDirective.Password, obj.Password);
        if (BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(obj.ReplyTo)) ExportConstants.DropFormUtil.AddDirective(DropFormDirective.ReplyTo, obj.ReplyTo);
        if (BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(obj.BeforeFunction)) ExportConstants.DropFormUtil.AddDirective(DropFormDirective.BeforeFunction, obj.BeforeFunction);
        if (BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(obj.CompletionFunction)) ExportConstants.DropFormUtil.AddDirective(DropFormDirective.CompletionFunction,
                obj.CompletionFunction);
        if (BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(obj.FromAddress))ExportConstants.DropFormUtil.AddDirective(DropFormDirective.FromAddress, CallingScreenController.Requester.PlatformDataController.PerformReplacements(obj.FromAddress));}
}
