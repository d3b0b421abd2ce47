/*
 * Maps Server entities to server data messages, and builds Server entities from create and update
 * messages. Server has no ServerId field here. Instead it carries PlatformServerId, UserName,
 * Destination and Password, and these are copied as-is in both directions.
 */
using EvviVio.Messages.Server;
using EvviVio.Model.Database;

namespace EvviVio.Domain.Extensions
{
    public static class ServerExtension
    {
        public static ServerDataMessage ToDataMessage(this Server server) => new ServerDataMessage
        {
            Id = server.Id,
            PlatformServerId = server.PlatformServerId,
            Name = server.Name,
            IsActive = server.IsActive,
            UserName = server.UserName,
            Destination = server.Destination,
            Password = server.Password            
        };

        /// <summary>
        /// Id is not set, so the entity keeps its type's default Id.
        /// </summary>
        public static Server ToDatabase(this CreateServerMessage message) => new Server
        {
            Name = message.Name,
            PlatformServerId = message.PlatformServerId,
            IsActive = message.IsActive,
            UserName = message.UserName,
            Destination = message.Destination,
            Password = message.Password
        };

        /// <summary>
        /// Builds a new entity whose Id comes from the message, so members not listed here stay at
        /// their defaults.
        /// </summary>
        public static Server ToDatabase(this UpdateServerMessage message) => new Server
        {
            Id = message.Id,
            Name = message.Name,
            PlatformServerId = message.PlatformServerId,
            IsActive = message.IsActive,
            UserName = message.UserName,
            Destination = message.Destination,
            Password = message.Password
        };
    }
}
