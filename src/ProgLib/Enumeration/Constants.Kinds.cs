namespace ProgLib.Enumeration
{
	/// <summary>
	/// Names the screens of the other database kinds share: the server list's column headers and
	/// the table designer's columns, types and keys.
	/// </summary>
	public partial class Constants
	{
		public const string COLUMN_NAME_COLUMN_HEADER = "Name";
		public const string COLUMN_TYPE_COLUMN_HEADER = "Type";
		public const string HOST_NAME_COLUMN_HEADER = "Host";
		public const string PORT_NAME_COLUMN_HEADER = "Port";
		public const string USER_NAME_COLUMN_HEADER = "User";
		public const string PASSWORD_NAME_COLUMN_HEADER = "Password";
		public const string DATABASE_COLUMN_HEADER = "Database";
		public const string SERVER_TYPE_COLUMN_HEADER = "Server Type";

		public const string COLUMN_VAR_CHAR = "VARCHAR(255)";
		public const string COLUMN_TEXT = "TEXT";
		public const string COLUMN_INT = "INT";
		public const string COLUMN_FLOAT = "FLOAT";

		/// <summary>What the table designer's add button adds when it names nothing: a row.</summary>
		public const string ADD_TABLE_ROW_TYPE = "Row";

		/// <summary>The screen the MySQL bridge's Add and Edit open: the table designer.</summary>
		public const string MYSQL_ADD_TO_TABLE_KEY = "MySqlTableAddEditScreenController";
	}
}
