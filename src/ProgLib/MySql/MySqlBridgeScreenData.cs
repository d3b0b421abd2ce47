/*
 * Adds no members to BridgeScreenData.
 */
using EvviVio.Model.Screens;

namespace ProgLib.MySql
{
    public class MySqlBridgeScreenData : BridgeScreenData
    {
    }
}
