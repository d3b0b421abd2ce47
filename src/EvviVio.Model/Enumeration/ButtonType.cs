/*
 * Enum members have no explicit values, so each member's number is its position from 0, which is
 * what EnumExtension.ToInt returns.
 */
namespace EvviVio.Enumeration
{
    /// <summary>
    /// The buttons a screen or toolbar can show.
    /// </summary>
    public enum ButtonType
    {
        /// <summary>
        /// Undefined is 0 and so the default; a new Properties has this ButtonType until one is
        /// set.
        /// </summary>
        Undefined,
        Unknown,
        Add,
        Approve,
        Back,
        BackButton,
        Cancel,
        Chart,
        Close,
        DashButton,
        DisplayName,
        Edit,
        ExportButton,
        ForwardButton,
        Help,
        HomeButton,
        PageLayout,
        PageSetup,
        Preview,
        Print,
        PrintPreview,
        Query,
        Refresh,
        Rows,
        Save,
        SaveButton,
        Select,
        Send,
        Series,
        Settings,
        ShowGraph,
        SignIn,
        StartAgent,
        StopAgent,
        ToggleView,
        TouchOn,
        UserManual,
        Delete,
        Search,
        Previous,
        Next,
        Done,
        AddEditDelete,
        /// <summary>
        /// Database is 43, the highest; a member inserted earlier renumbers every member after it.
        /// </summary>
        Database
    }
}
