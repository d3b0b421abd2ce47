/*
 * Converts between the Bridge database entity and its bridge messages. Stored bridges become
 * outgoing data messages, and create or update messages become new Bridge entities, with each
 * field copied across directly.
 */
using EvviVio.Messages.Bridge;
using EvviVio.Model.Database;

namespace EvviVio.Domain.Extensions
{
    public static class BridgeExtension
    {
        public static BridgeDataMessage ToDataMessage(this Bridge bridge) => new BridgeDataMessage
        {
            Id = bridge.Id,
            ServerId = bridge.ServerId,
            Name = bridge.Name,
            PlatformBridgeId = bridge.PlatformBridgeId,
            IsActive = bridge.IsActive
        };

        /// <summary>
        /// Id is not assigned, so the new entity keeps the default Id of the Bridge type.
        /// </summary>
        public static Bridge ToDatabase(this CreateBridgeMessage message) => new Bridge
        {
            ServerId = message.ServerId,
            Name = message.Name,
            PlatformBridgeId = message.PlatformBridgeId,
            IsActive = message.IsActive
        };

        /// <summary>
        /// Builds a fresh entity rather than a loaded one, so any Bridge members not listed here
        /// keep their defaults.
        /// </summary>
        public static Bridge ToDatabase(this UpdateBridgeMessage message) => new Bridge
        {
            Id = message.Id,
            ServerId = message.ServerId,
            Name = message.Name,
            PlatformBridgeId = message.PlatformBridgeId,
            IsActive = message.IsActive
        };
    }
}
