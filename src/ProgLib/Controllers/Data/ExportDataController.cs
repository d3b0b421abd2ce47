/*
 * Builds the export menu for a grid screen and turns a choice into a CSV, XLS or PDF export of
 * either the grid's rows or its chart data. The bytes then go to the UI either to be mailed or to
 * be saved. A save goes on through a file selector: SaveFile keeps the returned list and opens a
 * save-file selector, and SaveFileSystemFile saves locally or works out an upload path and
 * uploads. SetServerOptions may then send a follow-up table request whose completion writes export
 * details to the key-value store. The calling screen is held only weakly, so each step reads the
 * grid through GridScreenController at the moment it runs.
 */
using System;using System.Collections.Generic;using System.IO;
using EvviVio.Messages;using System.Threading.Tasks;
using ProgLib.Controllers.Screen;using ProgLib.Enumeration;using ProgLib.Instruments;using ProgLib.Model;
using FileInfo = EvviVio.Model.Gui.FileInfo;

namespace ProgLib.Controllers.Data;

public partial class ExportDataController
{
    /// <summary>
    /// Casts the weakly held controller each time it is read: it is null once that controller has
    /// been collected, and the cast throws InvalidCastException if the caller is not a
    /// GridScreenController.
    /// </summary>
    public GridScreenController GridScreenController => (GridScreenController)CallingScreenController;
    public BaseScreenController CallingScreenController => screenControllerReference.TryGetTarget(out var controller) ? controller : null;
    /// <summary>
    /// Weak so this export controller does not keep its screen alive; it is set once, in the
    /// constructor.
    /// </summary>
    private readonly WeakReference<BaseScreenController> screenControllerReference;
    private SelectScreenController selectScreenController;
    private List<string> selectedColumns;
    public ExportDataController(BaseScreenController callingScreenController)
    {screenControllerReference = new WeakReference<BaseScreenController>(callingScreenController);}
    /// <summary>
    /// The item labels are also the keys SelectHandler matches, so a label built here must be built
    /// the same way there. Take a chart shown over a base grid titled Orders, a requestable table
    /// and the caption Sales: the items are TABLE_EXPORT_MENU, then TABLE_EXPORT_MENU with Orders
    /// in parentheses, then TABLE_EXPORT_CHART_MENU with Sales in parentheses. With no chart and a
    /// requestable table the only item is TABLE_EXPORT_CHART_MENU.
    /// </summary>
    public void ShowMenu()
    {var menu = new Menu{Title = GridScreenController.Caption, Selected = SelectHandler};
        // Set only when the chart branch below runs; whether it is null decides which items
        // follow.
        string baseTitle = null;
        if (GridScreenController.ChartWasUsed && GridScreenController.GridDataController.BaseGridCanBeShown)
        {menu.Items.Add(new MenuItem(AppConstants.TABLE_EXPORT_MENU));
            baseTitle = GridScreenController.Viewing.Viewing.Title;}
        // The else further down pairs with this TableRequestable check, not with the baseTitle
        // test. A table that can't be requested gets a plain TABLE_EXPORT_MENU item, which comes
        // after the identical one added above when the chart branch ran.
        if(GridScreenController.PlatformDataController.TableRequestable(GridScreenController.Viewing.Viewing))
            if (baseTitle == null)
                menu.Items.Add(new MenuItem(AppConstants.TABLE_EXPORT_CHART_MENU));
            else
            {menu.Items.Add(new MenuItem(AppConstants.TABLE_EXPORT_MENU + AppConstants.SPACE + AppConstants.LEFT_PARENTHESIS + baseTitle + AppConstants.RIGHT_PARENTHESIS));
                menu.Items.Add(new MenuItem(AppConstants.TABLE_EXPORT_CHART_MENU + AppConstants.SPACE + AppConstants.LEFT_PARENTHESIS + GridScreenController.Caption + AppConstants.RIGHT_PARENTHESIS));}
        else
            menu.Items.Add(new MenuItem(AppConstants.TABLE_EXPORT_MENU));
        UIController.ShowMenu(GridScreenController, menu, MenuFieldController.SELECT_FLAVOR_VIEWMENU,
            3);}
    /// <summary>
    /// Offers a single memo entry, which SelectHandler sends to MailPdf.
    /// </summary>
    public void ShowExportMenu()
    {var menu = new Menu{Title = GridScreenController.Caption,Selected = SelectHandler};
        menu.Items.Add(new MenuItem(AppConstants.MEMO_STRING + MediatorConstants.MORE_STRING));
        UIController.ShowMenu(GridScreenController, menu, MenuFieldController.SELECT_FLAVOR_VIEWMENU,
            3);}
    /// <summary>
    /// Receives a menu label and an index. The label is compared with each form that ShowMenu and
    /// ShowExportMenu build, and the index picks the format: 0 CSV, 1 XLS, 2 PDF; any other index
    /// does nothing. TABLE_EXPORT_MENU labels mail the grid's rows and TABLE_EXPORT_CHART_MENU
    /// labels save. The labels in parentheses are rebuilt from the current Viewing title and
    /// Caption, so they match only while those still equal what ShowMenu used.
    /// </summary>
    private void SelectHandler(string menu, int index)
    {if (menu.Equals(AppConstants.TABLE_EXPORT_MENU))
            switch(index)
            {case 0:
                    MailCsv();
                    break;
                case 1:
                    MailXls();
                    break;
                case 2:
                    MailPdf();
                    break;}
        else if (menu.Equals(AppConstants.TABLE_EXPORT_CHART_MENU))
            switch(index)
            {case 0:
                    SaveCsv(null);
                    break;
                case 1:
                    SaveXls(null);
                    break;
                case 2:
                    SavePdf(null);
                    break;}
        else if (menu.Equals(AppConstants.TABLE_EXPORT_MENU + AppConstants.SPACE + AppConstants.LEFT_PARENTHESIS +
                             GridScreenController.Viewing.Viewing.Title + AppConstants.RIGHT_PARENTHESIS))
            switch(index)
            {case 0:
                    MailCsv();
                    break;
                case 1:
                    MailXls();
                    break;
                case 2:
                    MailPdf();
                    break;}
        else if (menu.Equals(AppConstants.TABLE_EXPORT_CHART_MENU + AppConstants.SPACE + AppConstants.LEFT_PARENTHESIS +
                              GridScreenController.Caption + AppConstants.RIGHT_PARENTHESIS))
            switch(index)
            {case 0:
                    SaveCsv(menu);
                    break;
                case 1:
                    SaveXls(menu);
                    break;
                case 2:
                    SavePdf(menu);
                    break;}
        else if (menu.Equals(AppConstants.MEMO_STRING + MediatorConstants.MORE_STRING))
            switch(index)
            {case 0:
                {MailPdf();
                    break;}}}
    /// <summary>
    /// The mail variants pass true as the last argument and go to the mail with their body; the
    /// Save variants pass false for the same table export.
    /// </summary>
    private void MailCsv()
    {Mail((title) => GridScreenController.PlatformDataController.ExportAsCsvFileBytes(
        GridScreenController.GridDataController.ColumnNames,
        GridScreenController.GridDataController.ColumnHeaders, GridScreenController.Viewing.Viewing,
        true,
        GridScreenController.GridDataController.Data,
        GridScreenController.GridDataController.CanonicalColumns,
        GridScreenController.GridDataController.ColumnNames, AppConstants.CSV_FILE_EXTENSION, title, true),
        AppConstants.TABLE_TAG, Resources.pleaseFindTheAttachmentAsCsvFile, null);}
    private void MailXls()
    {Mail((title) => GridScreenController.PlatformDataController.ExportAsXlsFileBytes(
        GridScreenController.GridDataController.ColumnNames,
        GridScreenController.GridDataController.ColumnHeaders, GridScreenController.Viewing.Viewing,
        true,
        GridScreenController.GridDataController.Data,
        GridScreenController.GridDataController.CanonicalColumns,
        GridScreenController.GridDataController.ColumnNames, AppConstants.XLS_FILE_EXTENSION, title, true),
        AppConstants.TABLE_TAG, Resources.pleaseFindTheAttachmentAsXlsFile, null);}
    private void MailPdf()
    {Mail((title) => GridScreenController.PlatformDataController.ExportAsPdfFileBytes(
            GridScreenController.GridDataController.Data,
            GridScreenController.GridDataController.ColumnNames,
            GridScreenController.GridDataController.ColumnHeaders, GridScreenController.Viewing.Viewing,
            true,
            GridScreenController.GridDataController.CanonicalColumns,
            AppConstants.PDF_FILE_EXTENSION, title, true),
        AppConstants.TABLE_TAG, Resources.pleaseFindTheAttachmentAsPdfFile, null);}
    /// <summary>
    /// The lambda runs later, inside Export. A null menu, or one starting with
    /// TABLE_EXPORT_CHART_MENU, exports the chart's table. In that case ChartData must be an
    /// IXmlTable: its Mask serves as the headers, its ColumnNames serve as both names and visible
    /// columns, no canonical columns are passed and the chart's own Viewing is used. Otherwise the
    /// grid's names, headers, rows and canonical columns are exported.
    /// </summary>
    private void SaveCsv(string menu)
    {Export((title) =>
        {if (menu == null || menu.StartsWith(AppConstants.TABLE_EXPORT_CHART_MENU))
            {
                return GridScreenController.PlatformDataController.ExportAsCsvFileBytes(
                    ((IXmlTable)GridScreenController.GridDataController.ChartData).ColumnNames,
                    ((IXmlTable)GridScreenController.GridDataController.ChartData).Mask, GridScreenController.ChartViewing.Viewing,
                    false,
                    ((IXmlTable)GridScreenController.GridDataController.ChartData).Data, new List<string>(),
                    ((IXmlTable)GridScreenController.GridDataController.ChartData).ColumnNames,
                    AppConstants.CSV_FILE_EXTENSION, title, false);
            }
            return GridScreenController.PlatformDataController.ExportAsCsvFileBytes(
                GridScreenController.GridDataController.ColumnNames,
                GridScreenController.GridDataController.ColumnHeaders, GridScreenController.Viewing.Viewing,
                true,
                GridScreenController.GridDataController.Data,
                GridScreenController.GridDataController.CanonicalColumns,
                GridScreenController.GridDataController.ColumnNames, AppConstants.CSV_FILE_EXTENSION, title, false);},AppConstants.TABLE_TAG);}
    /// <summary>
    /// Makes the same chart-or-grid choice as SaveCsv, producing XLS bytes.
    /// </summary>
    private void SaveXls(string menu)
    {Export((title) =>
        {if (menu == null || menu.StartsWith(AppConstants.TABLE_EXPORT_CHART_MENU))
            {
                return GridScreenController.PlatformDataController.ExportAsXlsFileBytes(
                    ((IXmlTable)GridScreenController.GridDataController.ChartData).ColumnNames,
                    ((IXmlTable)GridScreenController.GridDataController.ChartData).Mask, GridScreenController.ChartViewing.Viewing,
                    false,
                    ((IXmlTable)GridScreenController.GridDataController.ChartData).Data, new List<string>(),
                    ((IXmlTable)GridScreenController.GridDataController.ChartData).ColumnNames,
                    AppConstants.XLS_FILE_EXTENSION, title, false);
            }
            return GridScreenController.PlatformDataController.ExportAsXlsFileBytes(
                GridScreenController.GridDataController.ColumnNames,
                GridScreenController.GridDataController.ColumnHeaders, GridScreenController.Viewing.Viewing,
                true,
                GridScreenController.GridDataController.Data,
                GridScreenController.GridDataController.CanonicalColumns,
                GridScreenController.GridDataController.ColumnNames, AppConstants.XLS_FILE_EXTENSION, title, false);},AppConstants.TABLE_TAG);}
    /// <summary>
    /// The chart branch takes its PDF from ChartController.MakePdf and does not use the title; the
    /// grid branch builds a table PDF.
    /// </summary>
    private void SavePdf(string menu)
    {Export((title) =>
        {if(menu==null || menu.StartsWith(AppConstants.TABLE_EXPORT_CHART_MENU))
            {
                return GridScreenController.ChartController.MakePdf();
            }
            return GridScreenController.PlatformDataController.ExportAsPdfFileBytes(
                GridScreenController.GridDataController.Data,
                GridScreenController.GridDataController.ColumnNames,
                GridScreenController.GridDataController.ColumnHeaders, GridScreenController.Viewing.Viewing,
                true,
                GridScreenController.GridDataController.CanonicalColumns,
                AppConstants.PDF_FILE_EXTENSION, title, false);},AppConstants.TABLE_TAG);}
    /// <summary>
    /// Runs the export through TaskController, then applies the size rules. Zero bytes end the
    /// export quietly. Content larger than SMALL_ATTACHMENT_BYTES times
    /// EXCESSIVE_ATTACHMENT_SIZE_MULTIPLE goes on only if the user answers Yes to
    /// EXCESSIVE_DOWNLOAD; content of exactly that product passes without a prompt. The Save
    /// callers leave title null. Being async void, it returns to its caller at the first await and
    /// callers cannot await it.
    /// </summary>
    private async void Export(Func<string, byte[]> exportMethod, string fileName, string title = null)
    {byte[] content;
        try
        {content = await TaskController.Instance.Run<byte[]>(() => exportMethod(title));if ((content.Length <= 0) ||(content.Length > AppConstants.SMALL_ATTACHMENT_BYTES * AppConstants.EXCESSIVE_ATTACHMENT_SIZE_MULTIPLE &&
                UIController.ShowGetConfirmPlain(AppConstants.EXCESSIVE_DOWNLOAD) != ConfirmChoice.Yes))
                return;}
        catch (Exception ex)
        {
            // The exception text is parsed as a DataExceptionResponse before anything is checked.
            // If the text is not empty and it parses, the grid requester's pending exceptions are
            // cleared. In every failure case the status message becomes EXPORT_FAILED and
            // EndTaskFactory is called.
            var response = ex.Message.FromJSON<DataExceptionResponse>();
            if (!BrideDexLib.Utils.StringUtil.IsNullOrEmpty(ex.Message) &&
                (response) != null)
            {
GridScreenController.Requester.Exceptions.Clear();
            }
            UIController.StatusMessage = AppConstants.EXPORT_FAILED;
            UIController.EndTaskFactory();
            return;}
        // The bytes go to the selector under the file name TABLE_TAG, and the list it returns
        // comes back to SaveFile.
        UIController.SelectWithSelector(content, fileName: fileName, selectorHandler: SaveFile);}
    /// <summary>
    /// Applies the same size rules as Export, but a failure only clears the requester's exceptions
    /// (when they parse) and sets no status message. The true flag, TABLE_EMAIL_PROMPT followed by
    /// fileName, and the body send the bytes to mailing. The Mail callers pass TABLE_TAG as
    /// fileName and a null title.
    /// </summary>
    private async void Mail(Func<string, byte[]> exportMethod, string fileName, string body, string title)
    {byte[] content;
        try
        {
            content = await TaskController.Instance.Run<byte[]>(() => exportMethod(title));
            if ((content.Length <= 0) ||(content.Length > AppConstants.SMALL_ATTACHMENT_BYTES * AppConstants.EXCESSIVE_ATTACHMENT_SIZE_MULTIPLE &&
                UIController.ShowGetConfirmPlain(AppConstants.EXCESSIVE_DOWNLOAD) != ConfirmChoice.Yes))
                return;}
        catch (Exception ex)
        {
            var response = ex.Message.FromJSON<DataExceptionResponse>();
            if (!BrideDexLib.Utils.StringUtil.IsNullOrEmpty(ex.Message) &&
                response != null)
            {
GridScreenController.Requester.Exceptions.Clear();
            }
            return;}
        UIController.SelectWithSelector(content, true, AppConstants.TABLE_TAG, AppConstants.TABLE_EMAIL_PROMPT + AppConstants.SPACE + fileName, body);}
    /// <summary>
    /// Keeps the returned list for SetExportProperties, then opens a save-file selector on
    /// EXTERNAL_FILE_PATH whose choice comes back to SaveFileSystemFile.
    /// </summary>
    private void SaveFile(List<string> list)
    {selectedColumns = list;
        var fileInfo = new FileInfo(ExportConstants.EXTERNAL_FILE_PATH, AppConstants.TABLE_TAG);
        ShowFileSelector(fileInfo, AppConstants.SAVE_FILE, null, SaveFileSystemFile, true);}
    /// <summary>
    /// Acts on the target picked in the file selector. For SERVER_TO_DEVICE the allowed types are
    /// just the selected file's extension, and the content is saved through PlatformDataController.
    /// The urlencoded method saves under an empty name and returns here. The standard method saves
    /// under the selected file's name, or under Table, PERIOD and csv when that name is empty, and
    /// then goes on to the upload below. Any other direction or method skips the save and reaches
    /// the upload.
    /// </summary>
    private void SaveFileSystemFile(FileInfo obj)
    {string[] fileTypes;
        var content = UIController.SelectedContent;
        fileTypes = obj.FileDirection == Constants.SERVER_TO_DEVICE ? new[]
        {
                Path.GetExtension(UIController.SelectedFile) ,
            } :    new string[0];
        ShowUploadProgress();
        if (obj.FileDirection == Constants.SERVER_TO_DEVICE)try
        {
            {if (BrideDexLib.Utils.StringUtil.EqualsIgnoreCase(ExportConstants.EXPORT_METHOD_URLENCODED, obj.ExportMethod))
                {
GridScreenController.PlatformDataController.SaveFileSystemFile(content,
                        ExportConstants.EXTERNAL_FILE_PATH, AppConstants.EMPTY_STRING, false,
                        success => { SetServerOptions(obj, success, "urlencoded"); });
                    return;}
                if (BrideDexLib.Utils.StringUtil.EqualsIgnoreCase(ExportConstants.EXPORT_METHOD_STANDARD, obj.ExportMethod))
                {
GridScreenController.PlatformDataController.SaveFileSystemFile(content,
                        ExportConstants.EXTERNAL_FILE_PATH,
                        BrideDexLib.Utils.StringUtil.GetName(UIController.SelectedFile).IsNotNullOrEmpty() ? BrideDexLib.Utils.StringUtil.GetName(UIController.SelectedFile) : "Table" + AppConstants.PERIOD + "csv",
                        true, success => SetServerOptions(obj, success));}}}
        catch (Exception ex)
        {
            // Stores the failure text under KEY_EXCEPTION, formatted with the session's Viewing,
            // then returns so nothing is uploaded.
            BrideDexLib.Utils.KeyValueStore.Set(BrideDexLib.Utils.StringUtil.Format(AppConstants.KEY_EXCEPTION, GridScreenController.Session.Viewing), ExtSysUtils.GetStringFromSystemException(ex));
            UIController.StatusMessage = ex.Message;
            UIController.EndTaskFactory();
            return;}
        // For DEVICE_TO_SERVER with a ServerAction, the action is appended to the Viewing's
        // RelativeURL or URL. The urlencoded method uses that as the upload path; the standard
        // method stores it in ExportFormController.ActionUrl instead and leaves the path null.
        string uploadPath = null;
        if (obj.ServerAction != null && obj.FileDirection == Constants.DEVICE_TO_SERVER && BrideDexLib.Utils.StringUtil.EqualsIgnoreCase(ExportConstants.EXPORT_METHOD_URLENCODED, obj.ExportMethod))uploadPath = BrideDexLib.Utils.StringUtil.IsNull(GridScreenController.Viewing.Viewing.RelativeURL,
            GridScreenController.Viewing.Viewing.URL) + obj.ServerAction;
        if (obj.ServerAction != null && obj.FileDirection == Constants.DEVICE_TO_SERVER && BrideDexLib.Utils.StringUtil.EqualsIgnoreCase(ExportConstants.EXPORT_METHOD_STANDARD, obj.ExportMethod))
            ExportFormController.ActionUrl = BrideDexLib.Utils.StringUtil.IsNull(GridScreenController.Viewing.Viewing.RelativeURL,
                GridScreenController.Viewing.Viewing.URL) + obj.ServerAction;
        // obj.UploadPath is given to IsNull first, ahead of the path computed above.
        uploadPath = BrideDexLib.Utils.StringUtil.IsNull(obj.UploadPath, uploadPath);
// A null or empty path falls back to the Viewing's URL plus the relative URL of STOREFILE_DEFAULT.
// The Viewing's checksum is sent as extra data. On success the user is notified with the selected
// file's name; on failure errors are alerted. Both happen on the main thread after the progress
// indicator ends.
GridScreenController.PlatformDataController.UploadFile(
            new FileInfo(ExportConstants.EXTERNAL_FILE_PATH,BrideDexLib.Utils.StringUtil.GetName(UIController.SelectedFile),
                Path.GetExtension(UIController.SelectedFile), fileTypes, BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(uploadPath) ?
                    uploadPath : BrideDexLib.Utils.StringUtil.IsNull(GridScreenController.Viewing.Viewing.RelativeURL,
                    GridScreenController.Viewing.Viewing.URL) +
                CommFunctions.CalculateRelativeUrl(ExtSysUtils.ReadableToCMaskFormat(AppConstants.STOREFILE_DEFAULT)),
                BrideDexLib.Utils.StringUtil.GetName(UIController.SelectedFile), new Dictionary<string, object>{{CacheConstants.CHECKSUM, GridScreenController.Viewing.Viewing.Checksum}}), true, success =>
            {EndUploadProgress(success);
GridScreenController.PlatformDataController.PassControlToMainThread(
                    () =>
                        GridScreenController.PlatformDataController.NotifyUser
                                (AppConstants.FILE_UPLOAD_SUCCESSFUL,
                                    System.IO.Path.GetFileName(UIController.SelectedFile)),null);}, success =>
            {
                EndUploadProgress(success);
GridScreenController.PlatformDataController.PassControlToMainThread(() => UIController.AlertIfAutoDisplayErrors(), null);
            },AppConstants.TABLE_TAG);}
    /// <summary>
    /// Runs after a local save; a failed save stops here, and only a SERVER_TO_DEVICE target with a
    /// ServerAction sends anything. It builds a plain query for the current Viewing and a
    /// TableResponder aimed at the Viewing's URL plus the action. Before the worker is serviced, it
    /// primes the session requester with response properties read from the worker's request file in
    /// the download directory.
    /// </summary>
    private void SetServerOptions(FileInfo obj, bool success, string postHandlerCalled=null)
    {
        if (!success)return;
        if (obj.ServerAction != null && obj.FileDirection == Constants.SERVER_TO_DEVICE)
        {
            Dictionary<string, object> dictionary;
            var request = new QueryRequest();request.IncludesCustom = GridScreenController.Viewing.Viewing.GridIncludesCustom();
            var worker = request.PlainRequest(GridScreenController.Session, GridScreenController.Viewing.Viewing);
            if (BrideDexLib.Utils.StringUtil.EqualsIgnoreCase(postHandlerCalled, "urlencoded"))
                dictionary = ExportFormController.ParameterDictionary;
else
{
request.SortColumns = null;
request.FilterRestrictions = null;
                dictionary = request.ParameterDictionary;}
            var responder = new TableResponder(MediatorInterfaceController.LoadQueryResponse,
                BrideDexLib.Utils.StringUtil.IsNull(GridScreenController.Viewing.Viewing.RelativeURL,
                    GridScreenController.Viewing.Viewing.URL) +
                 obj.ServerAction, ExportConstants.EXPORT_STRING);
GridScreenController.PlatformDataController.SetQueryVariables(GridScreenController.Viewing.Viewing, worker, responder);GridScreenController.Session.Requester.Response = new ServerRequester(ExtSysUtils.ReadableToCMaskFormat(worker.RequestFile),
                BrideDexLib.Utils.KeyValueStore.Get(KeyConstants.KEY_DOWNLOAD_DIRECTORY)).ResponsePropertyDictionary;
            worker.ControlId = GridScreenController.Viewing.Viewing.ControlId;
            // OriginKey takes the Viewing's Collection and falls back to its SetName when that is
            // null or empty.
            worker.OriginKey = BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(GridScreenController.Viewing.Collection) ?
                GridScreenController.Viewing.Collection : GridScreenController.Viewing.SetName;
            try
            {
                // When the service completes, a background task first looks for a locally held
                // table response. If one is found, only the export properties are written.
                // Otherwise a table request is sent, and its handler passes the response on,
                // reloads the grid unless errors were alerted, and writes the properties. The if
                // before LoadData covers only that call, so SetExportProperties also runs after an
                // alert.
                TaskController.Instance.Service(GridScreenController.Session,worker,responder,(result)=> {
                    Task.Run(async () =>
                    {var controller = new BridgeResponseController();
                        if (!await controller.FindAndShowLocalTableResponse(worker)) {
                            controller.NextResponseHandler = ((bridgeResponse) =>
                            {MediatorInterfaceController.ResponseHandler(bridgeResponse);
                                if (!UIController.AlertIfAutoDisplayErrors())
                                    UIController.GridScreen.GridController.LoadData(UIController.GridScreen.Viewing.Viewing);SetExportProperties(worker, obj);}
                                );
                            controller.SendTableRequestForResponse(worker);}
                        else SetExportProperties(worker, obj);}
                    );});
            }
            catch (Exception ex)
            {
                // Logs what the Service call itself throws; exceptions raised later inside the
                // Task.Run body do not reach this handler.
                Logger.FormatLogEntry(AppConstants.EXPORT_ERROR_AT, ExtSysUtils.GetStringFromSystemException(ex));
            }}}
    /// <summary>
    /// Writes six values to the key-value store: the file name joined by POST to the session's data
    /// extension, the worker's response file as a relative URL, the selected file's extension, the
    /// time elapsed since EPOCH_START as TimeSpan text, the Viewing's URL plus the ServerAction,
    /// and the list SaveFile kept.
    /// </summary>
    private void SetExportProperties(BridgeRequest worker, FileInfo obj)
    {BrideDexLib.Utils.KeyValueStore.Set(ExportConstants.KEY_EXPORT_FILENAME, BrideDexLib.Utils.StringUtil.GetName(UIController.SelectedFile) + AppConstants.POST + HttpUtils.DataExtensionInResponse(GridScreenController.Session));
        BrideDexLib.Utils.KeyValueStore.Set(ExportConstants.KEY_EXPORT_WORKER_URL, GridScreenController.PlatformDataController.RelativeUrlFrom(worker.ResponseFile));
        BrideDexLib.Utils.KeyValueStore.Set(ExportConstants.KEY_EXPORT_WORKER_TYPE, System.IO.Path.GetExtension(UIController.SelectedFile));
        BrideDexLib.Utils.KeyValueStore.Set(ExportConstants.KEY_EXPORT_UPLOAD_DURATION, DateTime.Now.Subtract(AppConstants.EPOCH_START).ToString());
        BrideDexLib.Utils.KeyValueStore.Set(ExportConstants.KEY_EXPORT_UPLOAD_URL, BrideDexLib.Utils.StringUtil.IsNull(GridScreenController.Viewing.Viewing.RelativeURL,
                GridScreenController.Viewing.Viewing.URL) +
            obj.ServerAction);
        BrideDexLib.Utils.KeyValueStore.Set(ExportConstants.KEY_SELECTED_COLUMNS, ObjectUtils.CollectionToString(selectedColumns));}
    /// <summary>
    /// Turns a FileInfo into DropFormUtil directives. ClearFirst empties earlier directives; then
    /// each non-empty field adds its directive in this fixed order, with the from-address passed
    /// through PerformReplacements. Null or empty fields add nothing, so existing directives stay
    /// unless ClearFirst is set.
    /// </summary>
    private void MailFile(FileInfo obj)
    {if (obj.ClearFirst)
            ExportConstants.DropFormUtil.Clear();
        if (BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(obj.CustomBody))
            ExportConstants.DropFormUtil.AddDirective(DropFormDirective.CustomBody, obj.CustomBody);
        if (BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(obj.Subject))
            ExportConstants.DropFormUtil.AddDirective(DropFormDirective.Subject, obj.Subject);
        if (BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(obj.EmailDevAddress))
            ExportConstants.DropFormUtil.AddDirective(DropFormDirective.EmailDevAddress,
                obj.EmailDevAddress);
        if (BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(obj.Recipients))
            ExportConstants.DropFormUtil.AddDirective(DropFormDirective.Recipients, obj.Recipients);
        if (BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(obj.UserName))
            ExportConstants.DropFormUtil.AddDirective(DropFormDirective.UserName, obj.UserName);
        if (BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(obj.Password))
            ExportConstants.DropFormUtil.AddDirective(DropFormDirective.Password, obj.Password);
        if (BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(obj.ReplyTo))
            ExportConstants.DropFormUtil.AddDirective(DropFormDirective.ReplyTo, obj.ReplyTo);
        if (BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(obj.BeforeFunction))
            ExportConstants.DropFormUtil.AddDirective(DropFormDirective.BeforeFunction, obj.BeforeFunction);
        if (BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(obj.CompletionFunction))
            ExportConstants.DropFormUtil.AddDirective(DropFormDirective.CompletionFunction,
                obj.CompletionFunction);
        if (BrideDexLib.Utils.StringUtil.IsNotNullOrEmpty(obj.FromAddress))ExportConstants.DropFormUtil.AddDirective(DropFormDirective.FromAddress, GridScreenController.PlatformDataController.PerformReplacements(obj.FromAddress));}
}
