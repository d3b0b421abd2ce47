using System;using System.Collections.Generic;using System.Linq;
using Foundation;using ProgLib.Constants;using EvviVio.Constants;using EvviVio.Controllers.DataAccess;using EvviVio.Controllers.Gui;using EvviVio.Controllers.IO;using EvviVio.Controllers.Navigation;using EvviVio.Controllers.Request.DataAccess;using EvviVio.Controllers.Request.Platform;using EvviVio.Controllers.Response;using EvviVio.Controllers.Response.DataAccess;using EvviVio.Controllers.Screen;using EvviVio.Enumeration;using EvviVio.Exceptions;using EvviVio.Instruments;using EvviVio.Instruments.Gui.Converters;using EvviVio.Language;using EvviVio.Messages;using EvviVio.Model;using EvviVio.Model.Bridges;using EvviVio.Model.Bridges.Tables;using EvviVio.Model.Gui;using DictionaryList = System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>>;using SystemFile = System.IO.File;using Standard = EvviVio.Constants.Standard;
using FileInfo=EvviVio.Model.Gui.FileInfo;
using System.IO;
using ProgLib.Controllers.Screen;
using EvviVio.Instruments.Gui.Icons;
using ProgLib.Instruments;
using ProgLib.Model;
using ProgLib.Controllers.Navigation;
using ProgLib.Mediator;
using System.Collections;
using EvviVio.Constants.Cache;
using EvviVio.Controllers;
using ProgLib.Controls.Popovers;
using EvviVio.Model.Bridges.Menus;
using static EvviVio.Instruments.Gui.Icons.AppIcon;
using EvviVio.Model.Database;
using EvviVio.Responder;
namespace ProgLib.Controllers.Data;

/// <summary>
/// Lists files from the session cache's Listing as a grid, filtered by the search text.
/// </summary>
public class FileBrowserDataController : TableDataController
{
    /// <summary>
    /// Headers, widths and names are parallel lists of seven: index i of each describes the same
    /// column, so a column change must touch all three.
    /// </summary>
    public override List<string> ColumnHeaders => new List<string>
    {AppConstants.FILE,
        AppConstants.PATH,
        AppConstants.DIRECTORY,
        AppConstants.SIZE,
        AppConstants.CREATED,
        AppConstants.LAST_CHANGED,
        AppConstants.LAST_ACCESS
    };
    public override List<int> ColumnWidths => new List<int>
    {400,ScreenConstants.COLUMN_WIDTH_150,ScreenConstants.COLUMN_WIDTH_125,
        ScreenConstants.COLUMN_WIDTH_60,ScreenConstants.COLUMN_WIDTH_100,ScreenConstants.COLUMN_WIDTH_100,
        ScreenConstants.COLUMN_WIDTH_100
    };
    public override List<string> ColumnNames => new List<string>
    {ObjectProperty.FILE,
        ObjectProperty.PATH,
        ObjectProperty.DIRECTORY,
        ObjectProperty.SIZE,
        ObjectProperty.CREATED,
        ObjectProperty.LAST_CHANGED,
        ObjectProperty.LAST_ACCESS
    };
    public FileBrowserScreenController FileBrowserScreenController => (FileBrowserScreenController)ScreenController;
    /// <summary>
    /// Builds a new dictionary on every read. SIZE must hold a boxed long and the date columns
    /// DateTime values, or the casts throw. Dates show as the date string, a space, then the time
    /// string.
    /// </summary>
    public override Dictionary<string, Func<object, string>> FormatColumns{get{var dictionary = 
            new Dictionary<string, Func<object, string>>();
            dictionary.Add(ObjectProperty.SIZE, value => String.Format(Standard.BYTES_FORMAT, ((long)value)));
            dictionary.Add(ObjectProperty.CREATED, value => DateTimeUtils.ConvertDateTimeToDateString(((DateTime)value)) + Standard.SPACE + DateTimeUtils.GetDateTimeString(((DateTime)value)));
            dictionary.Add(ObjectProperty.LAST_CHANGED, value => DateTimeUtils.ConvertDateTimeToDateString(((DateTime)value)) + Standard.SPACE + DateTimeUtils.GetDateTimeString(((DateTime)value)));
            dictionary.Add(ObjectProperty.LAST_ACCESS, value => DateTimeUtils.ConvertDateTimeToDateString(((DateTime)value)) + Standard.SPACE + DateTimeUtils.GetDateTimeString(((DateTime)value)));
            return dictionary;}}
    /// <summary>
    /// Marking the source local lets SearchTouched focus the search field. When nothing matches,
    /// Data is not reassigned and the previous rows stay.
    /// </summary>
    public override void LoadData(Parent parent)
    {var dataList = new DictionaryList();
        IList dataSource = FileBrowserScreenController.Session.Cache.Listing.List;
        dataSource = SearchResultSource(dataSource);
        FileBrowserScreenController.GridScreenController.LocalDataSource = true;
        if (dataSource.Count > 0)
        {foreach (FileInfo fileInfo in dataSource)
                dataList.Add(new Dictionary<string, object>{{ObjectProperty.FILE, fileInfo.FileExs},
                    {ObjectProperty.PATH,fileInfo.Path},
                    {ObjectProperty.DIRECTORY,fileInfo.Directory},
                    {ObjectProperty.SIZE,fileInfo.Size},
                    {ObjectProperty.CREATED,fileInfo.Created},
                    {ObjectProperty.LAST_CHANGED,fileInfo.LastModified},
                    {ObjectProperty.LAST_ACCESS,fileInfo.LastUsed},});
            ScreenController.ViewController.Data = dataList;}}
    public override void AddRow()
    {UIController.ShowSingleSelectorTableFilePath();}
    public override void TapOnDisclosure(int index)
    {MediatorFactory.ShowFileBrowserDetail(index);}
    /// <summary>
    /// A null fileInfo does nothing. An existing file is deleted only after the alert returns Ok,
    /// and the listing is then reloaded. A missing file goes to OpenSelected when one is set.
    /// </summary>
    public void Save(FileInfo fileInfo)
    {if (fileInfo != null)
        {
            string identifier;
            // Only TAPBATCH and TAPCLIENT map to a directory; any other value throws
            // ArgumentOutOfRangeException.
            switch(fileInfo.StorageDirectory)
            {case StorageDirectory.TAPBATCH:
                    identifier = App.Instance.Object.Identifier;
                    break;
                case StorageDirectory.TAPCLIENT:
                    identifier = App.Instance.Object.Identifier + System.IO.Path.DirectorySeparatorChar + AppConstants.TAP_CLIENT;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();}
            if (SystemFile.Exists(identifier + System.IO.Path.DirectorySeparatorChar + fileInfo.File))
                UIController.ShowYesNoAlert(AppConstants.ARE_YOU_SURE_DELETE + fileInfo.FileExs + AppConstants.QUESTION_MARK, AppConstants.DONT_DELETE, result =>
                {
                    if (result == AlertControllerResult.Ok)
                    {
                        SystemFile.Delete(identifier + System.IO.Path.DirectorySeparatorChar + fileInfo.File);
                        DoGetFreshFiles();
                    }
                });
            else if (fileInfo.OpenSelected != null) fileInfo.OpenSelected(fileInfo);}}
    /// <summary>
    /// When the caller is the splash screen (name compared ignoring case), the home screen is
    /// flipped in; otherwise the base goes back one screen.
    /// </summary>
    public override void HomeTouched()
    {if (BrideDexLib.Utils.StringUtil.EqualsIgnoreCase(ScreenController.CallingScreenController.Name, AppConstants.SPLASH_SCREEN_NAME))
            UIController.FlipToHomeScreen(FileBrowserScreenController);
        else
            base.HomeTouched();}
}
