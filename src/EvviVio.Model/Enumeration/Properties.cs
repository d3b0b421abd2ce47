namespace EvviVio.Enumeration
{
    /// <summary>
    /// A server kind's screen properties: the server and its connection, the action its screen
    /// takes, whether it reloads, and its agent button (its type and text). Active names the
    /// reload of the active servers only (GridScreenController.GridReload).
    /// </summary>
    public class Properties
    {
        public const string Active = nameof(Active);

        public string Server { get; set; }
        public string Port { get; set; }
        public string ConnectionString { get; set; }
        public string Action { get; set; }
        public bool Reload { get; set; }
        public ButtonType ButtonType { get; set; }
        public string ButtonText { get; set; }
    }
}
