namespace ProgLib.Enumeration
{
	/// <summary>
	/// Names the app's own code shares; this part holds those of the bridge requests.
	/// </summary>
	public partial class Constants
	{
		/// <summary>
		/// A request property under this key marks a request for a table bridge.
		/// </summary>
		public const string TABLE_BRIDGE_KEY = "TableBridge";

		/// <summary>
		/// The in-memory path that a table bridge request gives its caller's data controller.
		/// </summary>
		public const string DATABASES_MEMORY_PATH = "Databases";

		/// <summary>
		/// The keys of a bridge answer (BridgeResponse.ResultObject) and the columns of its rows.
		/// </summary>
		public const string Error = "Error";
		public const string Result = "Result";
		public const string CurrentServer = "CurrentServer";
		public const string DatabaseType = "DatabaseType";
		public const string DatabaseName = "DatabaseName";
		public const string Name = "Name";
		public const string Type = "Type";
		public const string Creator = "Creator";
		public const string Created = "Created";
		public const string Modified = "Modified";

		/// <summary>
		/// The keys of a script response's result dictionary (DB2QueryDataController).
		/// </summary>
		public const string OperationType = "OperationType";
		public const string AreaType = "AreaType";
		public const string LocationType = "LocationType";

		/// <summary>
		/// The rows of a database's details: its tables.
		/// </summary>
		public const ProgLib.Model.DetailsGroupType DetailDatabaseDetails = ProgLib.Model.DetailsGroupType.DatabaseTable;
	}
}
