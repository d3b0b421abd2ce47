using EvviVio.Messages;

namespace ProgLib.Enumerations
{
	/// <summary>
	/// The texts the screens show, under the names the screens give them; each is read from
	/// EvviVio.Messages' resources.
	/// </summary>
	public static class Strings
	{
		public static string Fetching => Resources.fetching;
		public static string New => Resources.@new;
		public static string Query => Resources.query;
		public static string NonQueryOperation => Resources.nonquery;
		public static string Result => Resources.result;
		public static string Run => Resources.run;
		public static string Table => Resources.table;
	}
}
