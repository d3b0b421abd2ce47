using System;using System.Collections;using System.Collections.Generic;using System.Linq;
using ProgLib.Enumeration;
using ProgLib.Controllers.Screen;using ProgLib.Controls.HorizontalPicker;using ProgLib.Instruments;using ProgLib.Model;
using EvviVio.Enumeration;using EvviVio.Model.Bridges;
using ProgLib.Controls;
using ProgLib.Extensions;
using System.Runtime.CompilerServices;using System.Threading.Tasks;using Newtonsoft.Json.Linq;using ProgLib.Bridge;using ProgLib.Helpers;using ProgLib.Session;using CoreGraphics;

namespace ProgLib.Controllers.Data;

/// <summary>
/// Toolbar actions for a grid screen. Most members cast ScreenController to GridScreenController,
/// so this controller only works on grid screens; any other screen throws InvalidCastException.
/// </summary>
public class TableDataController : BaseDataController,
    IHorizontalPickerViewDataSource, IHorizontalPickerViewDelegate
{
    public GridScreenController GridScreenController => (GridScreenController)ScreenController;
    /// <summary>The parent (a database, a table) whose rows this controller holds.</summary>
    public Parent SelectedParentItem { get; set; }
    /// <summary>
    /// A null controller is ignored; otherwise home is reached by a single Back call.
    /// </summary>
    public static void GoToHome(BaseScreenController screenController)
    {if (screenController == null)
            return;
        screenController.PopScreen();}
    public override void MailTouched()
    {UIController.ShowExportTableMenu(this);}
    public override void SettingsTouched(ToolbarButton button)
    {
        base.SettingsTouched(button);
        UIController.ShowSettingsMenu(button.Button, ((GridScreenController)button.ScreenController).SettingsHandler);}
    public override void HelpTouched(ToolbarButton button)
    {new ProgLib.Generic.PopupHelp(GridScreenController).ShowAt(button);}
    /// <summary>The table menu (PopupAddEditDelete): its items add, edit and delete the grid's rows.</summary>
    public override void AddEditDeleteTouched(ToolbarButton button)
    {new ProgLib.Generic.PopupAddEditDelete(GridScreenController).ShowAt(button);}
    public override void ChartTouched()
    {GridScreenController.ShowChart();}
    public override void DetailTouched()
    {GridScreenController.ShowRowDetail();}
    public override void HomeTouched()
    {GoToHome(ScreenController);}
    public override void SearchTouched(ToolbarButton button)
    {
        // Only sets with a local data source get the search field focused; every other set gets a
        // warning and nothing else.
        if (GridScreenController.Screen?.LocalDataSource ?? false)
        {
            GridScreenController.SearchBar.BecomeFirstResponder();
            return;}
        MessageHelper.ShowMessage(new List<string> { AppConstants.SEARCHING_THIS_SET_NOT_SUPPORTED,
            AppConstants.TEMPORARILY_SEARCHING_WITH_LOCAL_OPTIONS_UNAVAILABLE });}
    public override void QueryTouched()
    {GridScreenController.ShowQueryStudio();}
    public override void StoreTouched()
    {if (GridScreenController.Screen?.Editable ?? false)
        {UIController.ShowStoreMenu(this);
            return;}
        MessageHelper.ShowMessage(new List<string> { AppConstants.TABLE_SET_NOT_EDITABLE, AppConstants.YOU_CANNOT_SAVE_CHANGES_THAT_YOU_MAKE_TO_THIS_SET });}
    /// <summary>
    /// Asks before the selected row leaves the set; the grid then shows the rows left.
    /// </summary>
    public override void DeleteTouched()
    {var row = GridScreenController.GridView.SelectedItem<object>();
        if (row == null)
            return;
        MessageHelper.ConfirmMessage(EvviVio.Messages.Resources.confirmation, EvviVio.Messages.Resources.deleteRecord, ResourceManager.OkButtonText, EvviVio.Messages.Resources.cancel, () =>
        {Rows.Remove(row);
            GridScreenController.LoadData();});}
    public virtual void DeleteRow()
    {DeleteTouched();}
    public override void AddTouched()
    {if (GridScreenController.Screen?.Addable ?? false)
        {AddRow();
            return;}
        MessageHelper.ShowMessage(new List<string> { AppConstants.TABLE_SET_NOT_ADDABLE, AppConstants.TABLE_SET_NOT_ADDABLE_DETAILED });}
    /// <summary>
    /// Addable is checked again here because this public virtual method can be called without going
    /// through AddTouched, and subclasses may replace it.
    /// </summary>
    public virtual void AddRow()
    {if (GridScreenController.Screen?.Addable ?? false)
            GridScreenController.ShowDetail(NewData());
        else
            MessageHelper.ShowMessage(new List<string> { AppConstants.TABLE_SET_NOT_ADDABLE, AppConstants.TABLE_SET_NOT_ADDABLE_DETAILED });}
    /// <summary>
    /// A set's rows are searched here, by name (SetSearchRows); the grid shows what matches.
    /// </summary>
    public override void Search(string searchText)
    {SearchActive = true;
        SearchText = searchText;
        SetSearchRows();}
    public override void ClearSearch()
    {GridScreenController.SearchBar.Text = "";
        base.ClearSearch();
        GridScreenController.LoadData();}
    public override void EditTouched()
    {if (GridScreenController.Screen?.Editable ?? false)
        {EditRow();
            return;}
        MessageHelper.ShowMessage(new List<string> { AppConstants.TABLE_SET_NOT_EDITABLE, AppConstants.YOU_CANNOT_SAVE_CHANGES_THAT_YOU_MAKE_TO_THIS_SET });}
    public virtual void EditRow()
    {
            // Editing needs at least one editable form field; an empty FormDefinition makes Any
            // false, so the alert shows.
            var editable = System.Linq.Enumerable.Any(GridScreenController.Screen.FormDefinition, (item) =>
            GridScreenController.Screen.IsFormFieldEditable(item));
            if (editable)
                GridScreenController.ShowRowDetail();
            else
                MessageHelper.ShowMessage(new List<string> { AppConstants.TABLE_SET_NOT_EDITABLE, AppConstants.TABLE_SET_NOT_EDITABLE_DETAILED });}
    /// <summary>
    /// Rows a bridge request brought are asked of the bridge again; other rows are shown again.
    /// </summary>
    public override void RefreshTouched()
    {if (RowsRequest is BridgeRequest request)
        {BridgeAsync(request.Request.Method, request.Parameters.ToArray()).ContinueOnAnyThread(t =>
            {CheckExceptionTask(t);
                if (t.IsFaulted) return;
                SetResponse(t.Result, SelectedParentItem, RowsCommand);
                ScreenController.BeginInvokeOnMainThread(GridScreenController.LoadData);});
            return;}
        GridScreenController.LoadData();}
    public override void TapOnDisclosure(int index)
    {UIController.ShowRowDetailDisplay(index);}
    /// <summary>
    /// A changed set forces a refresh of all caches before loading, whatever the parent type.
    /// </summary>
    public override void LoadData(Parent parent)
    {if (GridScreenController.Screen?.IsChanged ?? false)
            base.LoadData(parent);
        if (parent?.Data is Table table)
        {Table = table;
            Rows = table.Rows;
            return;}
        // Only Table parents are supported; anything else goes back one screen first and then
        // reports the parent's source name as an error.
        GoToHome(ScreenController);
        MessageHelper.ShowMessage(new List<string> { AppConstants.UNDEFINED_PARENT_FOR_GRID_SCREEN, AppConstants.THE_GRID_SCREEN_CANNOT_BE_USED_WITH + parent?.Data?.GetType().Name + ", " + AppConstants.A_TABLE_IS_REQUIRED }, true);}
    /// <summary>
    /// The Rows choice: the grid's row layouts; the one chosen lays the rows out.
    /// </summary>
    public override void SizeTouched()
    {var layouts = new[] { "Standard", "Mobile", "Mobile Two", "Stacked", "Tiles", "Effective Dated", "Mobile Notes" };
        var menu = new ProgLib.Generic.VerticalMenuScreenController(layouts.Select(layout => new EvviVio.Model.Gui.PopupItem { Menu = layout, CallBack = item =>
        {GridScreenController.SetLayout(item.Menu);
            GridScreenController.LoadData();} }).ToList()) { ModalPresentationStyle = UIKit.UIModalPresentationStyle.Popover };
        GridScreenController.PresentViewController(menu, true, null);}
    /// <summary>
    /// A server kind's response: its rows, each a dictionary of its columns (or the row rowOf
    /// makes of it), go to the grid on the main thread.
    /// </summary>
    protected void TablePageLoader(BridgeResponse bridgeResponse, Func<Dictionary<string, object>, object> rowOf = null)
    {if (bridgeResponse.Discriminator == BridgeResponseDiscriminator.Error)
            return;
        var table = Delegate.ReadTable(bridgeResponse);
        if (ScreenData != null)
        {ScreenData.DataTable = table;
            ScreenData.ColumnNames ??= table.Rows.FirstOrDefault()?.Keys.ToList();}
        Rows = table.Rows.Select(rowOf ?? (values => values)).ToList();
        GridScreenController.SetDatabaseList(this);}
    /// <summary>
    /// The columns the screen data names, with their widths (a server kind's table design), else
    /// the controller's own.
    /// </summary>
    public override List<Column> Columns => ScreenData?.ColumnNames != null && ScreenData.ColumnWidths != null
        ? ScreenData.ColumnNames.Zip(ScreenData.ColumnWidths, (name, width) => new Column { Text = name, Name = name, Width = width }).ToList()
        : base.Columns;
    /// <summary>A server kind's table as the bridge gave it.</summary>
    protected EvviVio.Model.Screens.TableData tableData = new EvviVio.Model.Screens.TableData();
    /// <summary>The grid's pages; their button is the pager's label.</summary>
    protected ProgLib.Controllers.View.Pager Pager => GridScreenController.GridView.Pager;
    /// <summary>
    /// A server kind's table row opens the table's rows in the kind's detail screen, pushed over
    /// the grid with a controller of its own; a failed request shows its error.
    /// </summary>
    protected void OpenTable(DetailScreenController detail, int index)
    {var row = (IDictionary<string, object>)Rows[index];
        var rows = new TableDataController();
        detail.CallingScreenController = GridScreenController;
        detail.DataController = rows;
        GridScreenController.PushScreen(detail);
        Delegate.Message.Command = ProgLib.Model.Command.FetchRows;
        Delegate.Message.Parameters["schema"] = row.TryGetValue("Schema", out var schema) ? schema?.ToString() : null;
        Delegate.Message.Parameters["table"] = row["Name"]?.ToString();
        Delegate.Apply(bridgeResponse =>
        {BridgeUtils.InterceptErrorMessage(bridgeResponse);
            rows.Rows = bridgeResponse.Rows().Cast<object>().ToList();
            detail.ReloadTable(null);}, detail);}
    /// <summary>
    /// A bridge kind's table row opens the table's rows in the detail screen, pushed over the grid,
    /// with the data controller given, whose parent is the table in the database of this one's.
    /// </summary>
    protected void OpenTable(int index, TableDataController dataController, DetailScreenController detail)
    {var table = GridScreenController.GridView.ItemAt<Table>(index).Name;
        dataController.SelectedParentItem = new Parent { DisplayName = table, ParentName = SelectedParentItem.ParentName, Method = nameof(CommandType.Select), ParentParent = SelectedParentItem };
        detail.CallingScreenController = GridScreenController;
        detail.DataController = dataController;
        GridScreenController.PushScreen(detail);}
    /// <summary>
    /// The current script runs on the parent's database (ExecuteQueryAsync); its error shows,
    /// else the grid's rows are asked for again.
    /// </summary>
    protected void RunScript()
    {ExecuteQueryAsync().ContinueOnAnyThread(t =>
        {CheckExceptionTask(t);
            if (!t.IsFaulted)
                ScreenController.BeginInvokeOnMainThread(RefreshTouched);});}
    /// <summary>
    /// The grid asks the bridge again for the open database's tables (a server kind's); a tap
    /// on one opens it.
    /// </summary>
    public void RequestScreen(Parent parent)
    {Delegate.Message = new ProgLib.Extensions.RequestMessage { Command = ProgLib.Model.Command.LoadTables, Database = ProgSession.DatabaseName };
        Delegate.Apply(bridgeResponse =>
        {BridgeUtils.InterceptErrorMessage(bridgeResponse);
            TablePageLoader(bridgeResponse, values => new TableRowModel(values));}, viewController);}
    #region Pager
    /// <summary>
    /// The grid's page picker: one item a page of the grid's rows; picking one shows that page.
    /// </summary>
    public int NumberOfItems(HorizontalPickerView pickerView)
    {var pager = GridScreenController.GridView.Pager;
        return pager == null ? 0 : (GridScreenController.Count + pager.PageSize - 1) / pager.PageSize;}
    public string TitleForItem(HorizontalPickerView pickerView, int item)
    {return (item + 1).ToString();}
    public void DidSelectItem(HorizontalPickerView pickerView, int item)
    {var pager = GridScreenController.GridView.Pager;
        if (pager == null || pager.Page == item + 1)
            return;
        pager.Page = item + 1;
        GridScreenController.LoadData();}
    #endregion
    #region The bridge's tables
    public TableDataController() { }
    /// <summary>A controller of the given kind of rows (CurrentDetailType).</summary>
    public TableDataController(DetailsGroupType detailType) { CurrentDetailType = detailType; }
    /// <summary>What the rows are: a database's tables (DatabaseTable), a server's databases.</summary>
    public DetailsGroupType CurrentDetailType { get; set; }
    /// <summary>What the parent is, by the bridge method that opened it.</summary>
    public DetailsGroupType CurrentParentType => SelectedParentItem?.Method.ToGroupType() ?? 0;
    /// <summary>The rows, made on first use.</summary>
    public IList Collection => Rows ?? (Rows = new List<object>());
    /// <summary>The grid's selected row.</summary>
    public object SelectedQueryItem => (ScreenController as GridScreenController)?.GridView.SelectedItem<object>();
    /// <summary>The selected table's name, else the parent's (a table opened).</summary>
    public string TableName => (SelectedQueryItem as Table)?.Name ?? SelectedParentItem?.DisplayName;
    /// <summary>The script that ScriptTouched runs on the parent's database.</summary>
    public string CurrentScript { get; set; }
    public TableType CurrentTableMode { get; set; }
    /// <summary>The last response SetResponse kept, and what it held (SetBridgeType).</summary>
    public BridgeResponse Response { get; private set; }
    public BridgeResponseDiscriminator BridgeType { get; private set; }
    /// <summary>The request that brought the rows, and its command (RefreshTouched sends it again).</summary>
    public BridgeRequest RowsRequest { get; private set; }
    public CommandType RowsCommand { get; private set; }
    /// <summary>
    /// Sends the caller's command to the bridge for the parent's database (its ParentName):
    /// DeleteTouched drops the selected table; any other caller reads the parent table's rows. A
    /// failed answer faults the task with its error.
    /// </summary>
    public Task<BridgeResponse> ExecuteBridgeMethodAsync([CallerMemberName] string caller = null)
    {var command = Enum.TryParse<CommandType>(caller?.Replace("Touched", ""), out var named) ? named : CommandType.Select;
        return BridgeAsync(command.ToString(), SelectedParentItem?.ParentName, command == CommandType.Delete ? TableName : SelectedParentItem?.DisplayName);}
    /// <summary>Runs the current script on the parent's database.</summary>
    public Task<BridgeResponse> ExecuteQueryAsync()
    {return BridgeAsync("ExecuteQuery", SelectedParentItem?.ParentName, CurrentScript);}
    /// <summary>Sends the bridge method with its values, through the one request path.</summary>
    protected Task<BridgeResponse> BridgeAsync(string method, params object[] parameters)
    {var answer = new TaskCompletionSource<BridgeResponse>();
        MakeDatabaseCall(new BridgeRequest { RequestType = RequestType.Single, BridgeMethod = method, MethodParameters = parameters.ToList(),
            SingleRequest = new SingleRequest { Id = "1" } }, response =>
            {if (response.Discriminator == BridgeResponseDiscriminator.Error)
                    answer.SetException(new Exception(response.Data?.ToString()));
                else
                    answer.SetResult(response);});
        return answer.Task;}
    /// <summary>A failed task's error is shown.</summary>
    public void CheckExceptionTask(Task task)
    {if (task.IsFaulted)
            PlatformClient.Instance.ShowAlert(task.Exception.GetBaseException().Message);}
    /// <summary>
    /// Keeps the command's response for the parent; what it brought back becomes the rows: a
    /// database's tables (Access) a Table each, else a row a dictionary of its columns. A Delete
    /// leaves the rows as they are.
    /// </summary>
    public void SetResponse(BridgeResponse response, Parent parent, CommandType commandType)
    {Response = response;
        SelectedParentItem = parent;
        if (commandType == CommandType.Delete)
            return;
        RowsRequest = response.BridgeRequest;
        RowsCommand = commandType;
        Rows = (response.SingleResponse?.Rows ?? new List<object>()).Select(row => commandType == CommandType.Access ? new Table { Name = ((JObject)row)[Constants.Name]?.ToString() }
            : (object)((JObject)row).ToObject<Dictionary<string, object>>()).ToList();}
    public void SetBridgeType()
    {BridgeType = Response.Discriminator;}
    /// <summary>The selected row leaves the rows; the grid shows the rows left.</summary>
    public void DeleteSelectedItem()
    {Rows.Remove(SelectedQueryItem);
        ScreenController.BeginInvokeOnMainThread(GridScreenController.LoadData);}
    /// <summary>The grid's selected row's index (-1: none); set, the row is selected once the grid shows its rows.</summary>
    public int SelectedIndex
    {get => (int)((ScreenController as GridScreenController)?.GridView.GetIndexPathsForSelectedItems().FirstOrDefault()?.Row ?? -1);
        set => ScreenController.BeginInvokeOnMainThread(() => GridScreenController.GridView.SelectItem(NSIndexPathOf(value), false, UIKit.UICollectionViewScrollPosition.None));}
    static Foundation.NSIndexPath NSIndexPathOf(int index) => index < 0 ? null : Foundation.NSIndexPath.FromItemSection(index, 0);
    /// <summary>Shows the screen in a popup over this one, at its centre.</summary>
    public void ShowPopupView(GridScreenController screenController)
    {var view = ScreenController.View;
        ScreenController.ShowPopupScreenController(screenController, MetaSingleton.Instance.ViewFactory.PopupRectangleSize, PopupArrowType.Top, null,
            new CGPoint(view.Frame.Width / 2, view.Frame.Height / 2), true, true);}
    /// <summary>The grid is built again and shows its rows.</summary>
    public virtual void ReconstructTouched()
    {GridScreenController.ChangeRowView();
        GridScreenController.LoadData();}
    #endregion
}
