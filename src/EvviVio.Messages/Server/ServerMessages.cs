namespace EvviVio.Messages.Server
{
    /// <summary>
    /// Asks for a server to be created; the store gives it its Id.
    /// </summary>
    public class CreateServerMessage
    {
        public int PlatformServerId { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
        public string UserName { get; set; }
        public string Destination { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// Asks for the server with this Id to be updated.
    /// </summary>
    public class UpdateServerMessage : CreateServerMessage
    {
        public int Id { get; set; }
    }

    /// <summary>
    /// The stored state of a server.
    /// </summary>
    public class ServerDataMessage : CreateServerMessage
    {
        public int Id { get; set; }
    }
}
