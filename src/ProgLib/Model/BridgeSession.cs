namespace ProgLib.Model
{
	/// <summary>
	/// What a query screen keeps in its session: its query's text, its result's text, whether it
	/// is a non-query, and the database it runs on.
	/// </summary>
	public static class BridgeSession
	{
		public enum Key
		{
			QueryText,
			ResultText,
			IsNonQuery,
			DatabaseName
		}
	}
}
