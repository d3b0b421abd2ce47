using EvviVio.Messages;

namespace ProgLib.Controls
{
	/// <summary>
	/// The labels the server kinds' screens show, from the app's texts; HeaderTitle is the title
	/// a screen last set.
	/// </summary>
	public static class Label
	{
		public static string Server => Resources.server;
		public static string Port => Resources.port;
		public static string SecurityType => Resources.winauth;
		public static string User => Resources.user;
		public static string Password => Resources.password;
		public static string Status => Resources.state;
		public static string Column => Resources.column;
		public static string Type => Resources.type;
		public static string Table => Resources.table;
		public static string Add => Resources.add;
		public static string Modify => Resources.edit;
		public static string HeaderTitle { get; set; }
	}

	/// <summary>The tabs' names, from the app's texts where it has them.</summary>
	public static class Tabs
	{
		public static string Job => "Job";
		public static string Table => Resources.table;
		public static string Oracle => Resources.oracle;
		public static string MySql => Resources.mysqlServer;
	}

	/// <summary>The kinds of control a style is for (UIViewExtension.SetStyle).</summary>
	public enum ControlType
	{
		GridView
	}

	/// <summary>The widths of a grid's columns.</summary>
	public static class TableColumnWidth
	{
		public const int _50px = 50;
		public const int _60px = 60;
		public const int _90px = 90;
		public const int _100px = 100;
		public const int _120px = 120;
		public const int _150px = 150;
	}
}
