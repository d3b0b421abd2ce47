/*
 * Adds no members to BridgeScreenData.
 */
using EvviVio.Model.Screens;

namespace ProgLib.MongoDB
{
    public class MongoDBBridgeScreenData : BridgeScreenData
    {
    }
}
