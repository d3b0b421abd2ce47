using EvviVio.Messages;

namespace ProgLib.Model
{
	/// <summary>The messages the server kinds' screens show, and the actions they name.</summary>
	public static class Messages
	{
		public static string Started => "Started";
		public static string Stopped => "Stopped";
		public static string Completed => "{0}: " + Resources.operationCompletedSuccessfully;
		public static string DeleteConnection => Resources.delete;

		public static class Action
		{
			public const string Script = nameof(Script);
			public const string Generate = nameof(Generate);
			public const string Refresh = nameof(Refresh);
			public const string Message = nameof(Message);
		}
	}

	/// <summary>What a bridge response's status and message say when it went well.</summary>
	public static class Settings
	{
		public const string SUCCESS = nameof(SUCCESS);
		public const string FAILURE = nameof(FAILURE);
	}

	/// <summary>A job, table or column a dependency dialog acts on: its old name, schema and command.</summary>
	public class DependencyModel
	{
		public string OldName { get; set; }
		public string Schema { get; set; }
		public string Command { get; set; }
	}

	/// <summary>A column of a table of a database's schema (TableColumn, where there is one).</summary>
	public class TableColumnModel
	{
		public string Database { get; set; }
		public string Schema { get; set; }
		public string Table { get; set; }
		public EvviVio.Model.Bridges.TableColumn TableColumn { get; set; }
		public string ActionMessage { get; set; }
	}

	/// <summary>An operation an Oracle dialog offers: its message, its command and what it acts on.</summary>
	public class OcraInstance
	{
		public string ActionMessage { get; set; }
		public string ActionCmd { get; set; }
		public TableColumnModel data { get; set; }
	}
}
