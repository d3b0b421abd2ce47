/*
 * A BridgeScreenData subclass that adds nothing of its own.
 */
using EvviVio.Model.Screens;

namespace ProgLib.PostgreSql
{
	public class PostgreSqlBridgeScreenData : BridgeScreenData
	{
		#region Constructor
		
		public PostgreSqlBridgeScreenData ()
		{
		}
		
		#endregion
	}
}
