namespace EvviVio.Messages.Bridge
{
    /// <summary>
    /// Asks for a bridge to be created; the store gives it its Id.
    /// </summary>
    public class CreateBridgeMessage
    {
        public int ServerId { get; set; }
        public string Name { get; set; }
        public int PlatformBridgeId { get; set; }
        public bool IsActive { get; set; }
    }

    /// <summary>
    /// Asks for the bridge with this Id to be updated.
    /// </summary>
    public class UpdateBridgeMessage : CreateBridgeMessage
    {
        public int Id { get; set; }
    }

    /// <summary>
    /// The stored state of a bridge.
    /// </summary>
    public class BridgeDataMessage : CreateBridgeMessage
    {
        public int Id { get; set; }
    }
}
