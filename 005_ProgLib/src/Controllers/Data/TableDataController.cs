using System;using System.Collections;using System.IO;using System.Linq;
using ProgLib.Constants;using EvviVio.Constants;
using ProgLib.Controllers.Navigation;using EvviVio.Controllers.Request.Platform;using EvviVio.Controllers.Request;using EvviVio.Controllers.Response;
using ProgLib.Controllers.Screen;using ProgLib.Controls.HorizontalPicker;using ProgLib.Controls.Popovers;using ProgLib.Instruments;using ProgLib.Mediator;using ProgLib.Model;
using EvviVio.Enumeration;using EvviVio.Enumerations;using EvviVio.Exceptions;using EvviVio.Interfaces;using EvviVio.Messages;using EvviVio.Model;using EvviVio.Model.Bridges;using EvviVio.Model.Bridges.Tables;using EvviVio.Model.Database;using EvviVio.Security;using EvviVio.Utils;
using ProgLib.Controls;

namespace ProgLib.Controllers.Data;

/// <summary>
/// Toolbar actions for a grid screen. Most members cast ScreenController to GridScreenController,
/// so this controller only works on grid screens; any other screen throws InvalidCastException.
/// </summary>
public class TableDataController : BaseDataController,
    IHorizontalPickerViewDataSource, IHorizontalPickerViewDelegate
{
    public GridScreenController GridScreenController => (GridScreenController)ScreenController;
    /// <summary>
    /// A null controller is ignored; otherwise home is reached by a single Back call.
    /// </summary>
    public static void GoToHome(BaseScreenController screenController)
    {if (screenController == null)
            return;
        screenController.Back();}
    public override void MailTouched()
    {UIController.ShowExportTableMenu(this);}
    public override void SettingsTouched(ToolbarButton button)
    {
        base.SettingsTouched(button);
        UIController.ShowSettingsMenu(button.Button, ((GridScreenController)button.ScreenController).SettingsHandler);}
    public override void DetailTouched()
    {UIController.ShowRowDetail();}
    public override void HomeTouched()
    {GoToHome(ScreenController);}
    public override void SearchTouched(ToolbarButton button)
    {
        // Only sets with a local data source get the search field focused; every other set gets a
        // warning and nothing else.
        if (((GridScreenController)button.ScreenController).Viewing.LocalDataSource)
        {
            button.ScreenController.ViewController.ControlViewController.DataPickerController.SearchField.BecomeFirstResponder();
            return;}
        UIController.ShowNotification(AppConstants.SEARCHING_THIS_SET_NOT_SUPPORTED,
            AppConstants.TEMPORARILY_SEARCHING_WITH_LOCAL_OPTIONS_UNAVAILABLE, NotificationType.Warning);}
    public override void QueryTouched()
    {UIController.ShowParameterEntry();}
    public override void StoreTouched()
    {if (((GridScreenController)ScreenController).Viewing.Viewing.Editable)
        {UIController.ShowStoreMenu(this);
            return;}
        UIController.ShowAlert(AppConstants.TABLE_SET_NOT_EDITABLE, AppConstants.YOU_CANNOT_SAVE_CHANGES_THAT_YOU_MAKE_TO_THIS_SET);}
    public override void DeleteTouched()
    {UIController.ShowRowDeleteMenu();}
    public override void AddTouched()
    {if (((GridScreenController)ScreenController).Viewing.Viewing.Addable)
        {AddRow();
            return;}
        UIController.ShowAlert(AppConstants.TABLE_SET_NOT_ADDABLE, AppConstants.TABLE_SET_NOT_ADDABLE_DETAILED);}
    /// <summary>
    /// Addable is checked again here because this public virtual method can be called without going
    /// through AddTouched, and subclasses may replace it.
    /// </summary>
    public virtual void AddRow()
    {if (((GridScreenController)ScreenController).Viewing.Viewing.Addable)
            BrideDexLib.Mediator.MediatorFactory.AddRow();
        else
            UIController.ShowAlert(AppConstants.TABLE_SET_NOT_ADDABLE, AppConstants.TABLE_SET_NOT_ADDABLE_DETAILED);}
    public override void Search(string searchText)
    {LoadData(((GridScreenController)ScreenController).Viewing.Viewing);}
    public override void ClearSearch()
    {ScreenController.ViewController.ControlViewController.DataPickerController.SearchField.Text = "";
        LoadData(((GridScreenController)ScreenController).Viewing.Viewing);}
    public override void EditTouched()
    {if (((GridScreenController)ScreenController).Viewing.Viewing.Editable)
        {EditRow();
            return;}
        UIController.ShowAlert(AppConstants.TABLE_SET_NOT_EDITABLE, AppConstants.YOU_CANNOT_SAVE_CHANGES_THAT_YOU_MAKE_TO_THIS_SET);}
    public virtual void EditRow()
    {
            // Editing needs at least one editable form field; an empty FormDefinition makes Any
            // false, so the alert shows.
            var editable = System.Linq.Enumerable.Any(((GridScreenController)ScreenController).Viewing.Viewing.FormDefinition, (item) =>
            ((GridScreenController)ScreenController).Viewing.Viewing.IsFormFieldEditable(item));
            if (editable)
                BrideDexLib.Mediator.MediatorFactory.EditRow();
            else
                UIController.ShowAlert(AppConstants.TABLE_SET_NOT_EDITABLE, AppConstants.TABLE_SET_NOT_EDITABLE_DETAILED);}
    public override void RefreshTouched()
    {UIController.Refresh();}
    public override void TapOnDisclosure(int index)
    {UIController.ShowRowDetailDisplay(index);}
    public override void ExpandcollapseTouched()
    {((GridScreenController)ScreenController).ExpandCollapse();}
    /// <summary>
    /// A changed set forces a refresh of all caches before loading, whatever the parent type.
    /// </summary>
    public override void LoadData(Parent parent)
    {if (((GridScreenController)ScreenController).Viewing.Viewing.IsChanged)
            
            UIController.RefreshAllCaches();
        if (parent is Table)
        {LoadDataTable((Table) parent);
            return;}
        // Only Table and ParentCell parents are supported; anything else goes back one screen
        // first and then reports the parent's source name as an error.
        if (parent is ParentCell)
            LoadDataParentCell((ParentCell) parent);
        else
        {GoToHome(ScreenController);
            UIController.ShowNotification(AppConstants.UNDEFINED_PARENT_FOR_GRID_SCREEN, AppConstants.THE_GRID_SCREEN_CANNOT_BE_USED_WITH + parent.SourceName() + ", " + AppConstants.A_TABLE_IS_REQUIRED, NotificationType.Error);}}
}
