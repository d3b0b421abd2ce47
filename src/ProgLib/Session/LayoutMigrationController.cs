using ProgLib.Bridge;

namespace ProgLib.Session
{
	/// <summary>
	/// The login's state: read-only (logged out) while the bridge has no token.
	/// </summary>
	public class LayoutMigrationController
	{
		public bool IsReadOnly => string.IsNullOrEmpty(BridgeCaller.Token);

		public void ProcessLogOut()
		{
			BridgeCaller.Token = null;
		}
	}
}
