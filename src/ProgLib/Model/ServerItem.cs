namespace ProgLib.Model
{
	/// <summary>A server of a server kind's list (SqlServer, Oracle), a row of its grid.</summary>
	public class ServerItem
	{
		public string Server { get; set; }
		public string Port { get; set; }
		public string ConnectionMode { get; set; }
		public string User { get; set; }
		public string Password { get; set; }
		public string DatabaseCount { get; set; }
	}

	/// <summary>What the bridge gives when a database opens: the session's access token.</summary>
	public class AccessToken
	{
		public string Token { get; set; }
	}
}
