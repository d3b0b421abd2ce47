using ProgLib.Model;

namespace ProgLib.Enumeration
{
	/// <summary>
	/// The names an export keeps its file, its way to the server and its mail form under.
	/// </summary>
	public static class ExportConstants
	{
		/// <summary>The folder of the app's home folder exports are saved in: the home folder.</summary>
		public const string EXTERNAL_FILE_PATH = "";
		public const string EXPORT_METHOD_URLENCODED = "urlencoded";
		public const string EXPORT_METHOD_STANDARD = "standard";
		public const string EXPORT_STRING = "Export";
		public const string EXPORT_STRING_TABLE = "ExportTable";
		public const string POST = "_";
		public const string KEY_EXPORT_FILENAME = "ExportFileName";
		public const string KEY_EXPORT_WORKER_URL = "ExportWorkerUrl";
		public const string KEY_EXPORT_WORKER_TYPE = "ExportWorkerType";
		public const string KEY_EXPORT_UPLOAD_DURATION = "ExportUploadDuration";
		public const string KEY_EXPORT_UPLOAD_URL = "ExportUploadUrl";
		public const string KEY_SELECTED_COLUMNS = "SelectedColumns";
		/// <summary>The mail form's directives, shared by every export.</summary>
		public static DropFormUtil DropFormUtil { get; } = new DropFormUtil();
	}

	public static class KeyConstants
	{
		public const string KEY_DOWNLOAD_DIRECTORY = "DownloadDirectory";
	}

	public static class CacheConstants
	{
		public const string CHECKSUM = "Checksum";
	}

	public static class MediatorConstants
	{
		public const string MORE_STRING = "...";
	}

	/// <summary>How a menu is shown: as a list of views, each with its choices.</summary>
	public static class MenuFieldController
	{
		public const string SELECT_FLAVOR_VIEWMENU = "ViewMenu";
	}

	/// <summary>What a Yes/No question was answered.</summary>
	public enum ConfirmChoice { Yes, No }
}
