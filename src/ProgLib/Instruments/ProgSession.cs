using ProgLib.Bridge;

namespace ProgLib.Instruments
{
	/// <summary>
	/// The session a server kind's screens share: the access token the bridge gave (the token
	/// every request carries, BridgeCaller.Token) and the database that is open and its lookups.
	/// </summary>
	public static class ProgSession
	{
		public static string AccessToken { set => BridgeCaller.Token = value; }

		public static string DatabaseName { get; set; }

		/// <summary>The session's lookups (OcraModel for Oracle).</summary>
		public static object LookupValues { get; set; } = new ProgLib.Model.OcraModel();
	}
}
