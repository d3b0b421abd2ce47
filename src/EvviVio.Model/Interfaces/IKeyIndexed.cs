namespace EvviVio.Interfaces
{
    /// <summary>
    /// A record found by its key (its Id) in the local database.
    /// </summary>
    public interface IKeyIndexed
    {
        int Id { get; }
    }
}
