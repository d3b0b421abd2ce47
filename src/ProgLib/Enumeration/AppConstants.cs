/*
 * Groups fixed texts and numbers under one static class with no behaviour. Every member is a
 * compile-time constant except EPOCH_START, which is static readonly because a DateTime cannot be
 * const. Some texts end in a space or begin in lowercase, so how they read depends on what is
 * joined to them. Three strings carry a {0} placeholder for string.Format-style filling.
 */
namespace ProgLib.Enumeration
{
    /// <summary>
    /// The texts a grid's data controller shows when a set refuses what is asked of it, and those of
    /// the file browser: its column headers, its client folder, its delete question and the splash
    /// screen's name.
    /// </summary>
    public static class AppConstants
    {
        public const string PERIOD = ".";
        // The export of a grid (ExportDataController): its menu, files, mail and upload.
        public const string SPACE = " ";
        public const string EMPTY_STRING = "";
        public const string LEFT_PARENTHESIS = "(";
        public const string RIGHT_PARENTHESIS = ")";
        public const string POST = "_";
        public const string TABLE_TAG = "Table";
        public const string TABLE_EXPORT_MENU = "Mail table";
        public const string TABLE_EXPORT_CHART_MENU = "Save chart data";
        // A row's detail exported (ExportRowDetailDataController): its menu and its two columns.
        public const string TABLE_EXPORT_CHART_MENU_DETAIL = "Save row";
        public const string TABLE_EXPORT_CSV = "CSV file";
        public const string TABLE_EXPORT = "Excel file";
        public const string TABLE_EXPORT_PDF_MENU = "PDF file";
        public const string TABLE_RECORD = "Record";
        /// <summary>
        /// PROPERTY_COLUMN and PROPERTY hold the same text, as do VALUE_COLUMN_HEADER and VALUE, so
        /// changing one leaves its twin as it was.
        /// </summary>
        public const string PROPERTY_COLUMN = "Property";
        public const string VALUE_COLUMN_HEADER = "Value";
        public const string PROPERTY = "Property";
        public const string VALUE = "Value";
        public const string MEMO_STRING = "Memo";
        /// <summary>
        /// Each extension keeps its leading dot, so report + .csv gives report.csv without adding
        /// PERIOD.
        /// </summary>
        public const string CSV_FILE_EXTENSION = ".csv";
        public const string XLS_FILE_EXTENSION = ".xls";
        public const string PDF_FILE_EXTENSION = ".pdf";
        public const string TABLE_EMAIL_PROMPT = "Export of";
        public const string SAVE_FILE = "Save file";
        public const string EXPORT_FAILED = "The export failed";
        /// <summary>
        /// Its {0} takes one value: string.Format(EXPORT_ERROR_AT, 12) gives Export error at 12.
        /// </summary>
        public const string EXPORT_ERROR_AT = "Export error at {0}";
        public const string EXCESSIVE_DOWNLOAD = "The file is very large. Export it anyway?";
        public const string FILE_UPLOAD_SUCCESSFUL = "{0} was sent to the server.";
        /// <summary>
        /// Filled with a name, it gives text such as Exception.IOException.
        /// </summary>
        public const string KEY_EXCEPTION = "Exception.{0}";
        public const string STOREFILE_DEFAULT = "<storefile>";
        /// <summary>
        /// Multiplied by the next constant, this gives 1,000,000 × 5 = 5,000,000 bytes.
        /// </summary>
        public const int SMALL_ATTACHMENT_BYTES = 1000000;
        public const int EXCESSIVE_ATTACHMENT_SIZE_MULTIPLE = 5;
        /// <summary>
        /// Midnight of 1 January 1970 with DateTimeKind.Unspecified, since this constructor sets no
        /// kind; comparing it with a UTC or local time converts neither side.
        /// </summary>
        public static readonly System.DateTime EPOCH_START = new System.DateTime(1970, 1, 1);
        public const string TABLE_SET_NOT_ADDABLE = "Rows cannot be added to this set";
        public const string TABLE_SET_NOT_ADDABLE_DETAILED = "This set does not take new rows.";
        public const string TABLE_SET_NOT_EDITABLE = "This set cannot be edited";
        public const string TABLE_SET_NOT_EDITABLE_DETAILED = "None of this set's form fields can be edited.";
        public const string YOU_CANNOT_SAVE_CHANGES_THAT_YOU_MAKE_TO_THIS_SET = "You cannot save changes that you make to this set.";
        public const string SEARCHING_THIS_SET_NOT_SUPPORTED = "Searching this set is not supported";
        public const string TEMPORARILY_SEARCHING_WITH_LOCAL_OPTIONS_UNAVAILABLE = "Searching with local options is unavailable for now.";
        public const string UNDEFINED_PARENT_FOR_GRID_SCREEN = "Undefined parent for the grid screen";
        /// <summary>
        /// Ends in a space, so text appended after it stays a separate word.
        /// </summary>
        public const string THE_GRID_SCREEN_CANNOT_BE_USED_WITH = "The grid screen cannot be used with ";
        public const string A_TABLE_IS_REQUIRED = "a table is required";
        public const string FILE = "File";
        public const string PATH = "Path";
        public const string DIRECTORY = "Directory";
        public const string SIZE = "Size";
        public const string CREATED = "Created";
        public const string LAST_CHANGED = "Last changed";
        public const string LAST_ACCESS = "Last access";
        public const string TAP_CLIENT = "Client";
        /// <summary>
        /// Ends in a space; followed by a name and QUESTION_MARK, it reads Are you sure you want to
        /// delete report.csv?
        /// </summary>
        public const string ARE_YOU_SURE_DELETE = "Are you sure you want to delete ";
        public const string DONT_DELETE = "Don't delete";
        public const string QUESTION_MARK = "?";
        public const string SPLASH_SCREEN_NAME = "SplashScreen";
    }
}
