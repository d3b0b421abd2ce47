/*
 * Fills a grid with the files FileManager returns for its home folder, narrowed by the search text
 * when a search is on, and formats the size and date columns for display. The header, name and
 * width lists run in parallel, seven entries each in the same order. Save either deletes an
 * existing file after confirmation and lists the folder afresh, or opens the file.
 */
using System;using System.Collections.Generic;using System.Linq;
using EvviVio.Constants;using EvviVio.Enumeration;using EvviVio.Instruments;using DictionaryList = System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>>;using SystemFile = System.IO.File;using Standard = EvviVio.Constants.Standard;
using FileInfo=EvviVio.Model.Gui.FileInfo;
using ProgLib.Controllers.Screen;
using ProgLib.Instruments;
using ProgLib.Model;
using System.Collections;
using ProgLib.Enumeration;
namespace ProgLib.Controllers.Data;

/// <summary>
/// Lists the files of FileManager's home folder as a grid, filtered by the search text.
/// </summary>
public class FileBrowserDataController : TableDataController
{
    /// <summary>
    /// Position i in ColumnHeaders, ColumnWidths and ColumnNames describes the same column, so a
    /// column must be added to or removed from all three.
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
    public override Dictionary<string, Func<object, string>> FormatColumns{get{var dictionary = 
            new Dictionary<string, Func<object, string>>();
            // The casts assume LoadData stored Size as a long and the three dates as DateTime; a
            // value of any other type throws InvalidCastException. Each date is shown as its date
            // string, Standard.SPACE, then its time string.
            dictionary.Add(ObjectProperty.SIZE, value => String.Format(Standard.BYTES_FORMAT, ((long)value)));
            dictionary.Add(ObjectProperty.CREATED, value => DateTimeUtils.ConvertDateTimeToDateString(((DateTime)value)) + Standard.SPACE + DateTimeUtils.ConvertDateTimeToTimeString(((DateTime)value)));
            dictionary.Add(ObjectProperty.LAST_CHANGED, value => DateTimeUtils.ConvertDateTimeToDateString(((DateTime)value)) + Standard.SPACE + DateTimeUtils.ConvertDateTimeToTimeString(((DateTime)value)));
            dictionary.Add(ObjectProperty.LAST_ACCESS, value => DateTimeUtils.ConvertDateTimeToDateString(((DateTime)value)) + Standard.SPACE + DateTimeUtils.ConvertDateTimeToTimeString(((DateTime)value)));
            return dictionary;}}
    /// <summary>
    /// Marking the source local lets SearchTouched focus the search field. When nothing matches,
    /// the rows are emptied.
    /// </summary>
    public override void LoadData(Parent parent)
    {var dataList = new DictionaryList();
        // The folder is read anew on every call, then filtered by SearchResultSource.
        IList dataSource = FileManager.GetFiles(FileManager.HomeDirectory);
        dataSource = SearchResultSource(dataSource);
        GridScreenController.Screen.LocalDataSource = true;
        if (dataSource.Count > 0)
        {foreach (FileInfo fileInfo in dataSource)
                dataList.Add(new Dictionary<string, object>{{ObjectProperty.FILE, fileInfo.FileExs},
                    {ObjectProperty.PATH,fileInfo.Path},
                    {ObjectProperty.DIRECTORY,fileInfo.Directory},
                    {ObjectProperty.SIZE,fileInfo.Size},
                    {ObjectProperty.CREATED,fileInfo.Created},
                    {ObjectProperty.LAST_CHANGED,fileInfo.LastModified},
                    {ObjectProperty.LAST_ACCESS,fileInfo.LastUsed},});}
        Rows = dataList;}
    public override void AddRow()
    {base.AddRow();}
    public override void TapOnDisclosure(int index)
    {base.TapOnDisclosure(index);}
    /// <summary>
    /// A null fileInfo does nothing. The folder comes from StorageDirectory: TAPBATCH is the home
    /// folder, TAPCLIENT is its TAP_CLIENT subfolder, and any other value throws
    /// ArgumentOutOfRangeException. If the file exists there, the user is asked to confirm, and the
    /// confirm callback deletes it and relists the folder. Otherwise OpenSelected, if set, is
    /// called with the same fileInfo.
    /// </summary>
    public void Save(FileInfo fileInfo)
    {if (fileInfo != null)
        {
            string identifier;
            switch(fileInfo.StorageDirectory)
            {case StorageDirectory.TAPBATCH:
                    identifier = FileManager.HomeDirectory.FullName;
                    break;
                case StorageDirectory.TAPCLIENT:
                    identifier = FileManager.HomeDirectory.FullName + System.IO.Path.DirectorySeparatorChar + AppConstants.TAP_CLIENT;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();}
            // Existence is tested on File, while the prompt shows FileExs.
            if (SystemFile.Exists(identifier + System.IO.Path.DirectorySeparatorChar + fileInfo.File))
                MessageHelper.ConfirmMessage(EvviVio.Messages.Resources.confirmation, AppConstants.ARE_YOU_SURE_DELETE + fileInfo.FileExs + AppConstants.QUESTION_MARK, ResourceManager.OkButtonText, AppConstants.DONT_DELETE, () =>
                {
                    SystemFile.Delete(identifier + System.IO.Path.DirectorySeparatorChar + fileInfo.File);
                    DoGetFreshFiles();
                });
            else if (fileInfo.OpenSelected != null) fileInfo.OpenSelected(fileInfo);}}
    /// <summary>
    /// If the screen that opened the browser has a type name equal to SPLASH_SCREEN_NAME, ignoring
    /// case, the browser's own screen controller is popped through GoToHome; otherwise the base
    /// handling runs.
    /// </summary>
    public override void HomeTouched()
    {if (string.Equals(FileBrowserScreenController.CallingScreenController.GetType().Name, AppConstants.SPLASH_SCREEN_NAME, StringComparison.OrdinalIgnoreCase))
            GoToHome(FileBrowserScreenController);
        else
            base.HomeTouched();}
    /// <summary>
    /// While a search is on, the files whose shown name starts with the search text (case aside);
    /// else all of them.
    /// </summary>
    private IList SearchResultSource(IList dataSource)
    {return SearchActive ? dataSource.Cast<FileInfo>().Where(fileInfo => fileInfo.FileExs.StartsWith(SearchText, StringComparison.OrdinalIgnoreCase)).ToList() : dataSource;}
    /// <summary>
    /// The folder is listed afresh, and the grid shows its files.
    /// </summary>
    public void DoGetFreshFiles()
    {LoadData(ScreenController.Parent);
        GridScreenController.LoadData();}
}
