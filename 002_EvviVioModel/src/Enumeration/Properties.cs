namespace EvviVio.Enumeration
{
    /// <summary>
    /// A server kind's screen properties: Active names the reload of the active servers only
    /// (GridScreenController.GridReload).
    /// </summary>
    public class Properties
    {
        public const string Active = nameof(Active);
    }
}
