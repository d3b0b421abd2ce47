namespace EvviVio.Enumeration
{
    /// <summary>
    /// What a change to a record of the local database does.
    /// </summary>
    public enum ProgEvent
    {
        Edit
    }
}
