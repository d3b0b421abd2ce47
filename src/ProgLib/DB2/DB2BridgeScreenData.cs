/*
 * Declares a DB2 screen-data type that adds nothing to BridgeScreenData; DB2 bridge requests carry
 * it.
 */
namespace ProgLib.DB2
{
	public class DB2BridgeScreenData : EvviVio.Model.Screens.BridgeScreenData
	{
	}
}
