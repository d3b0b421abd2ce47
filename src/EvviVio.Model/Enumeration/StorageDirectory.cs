namespace EvviVio.Enumeration
{
    /// <summary>
    /// The app's folders that a file can be kept in: its own (TAPBATCH), or its client folder in it
    /// (TAPCLIENT).
    /// </summary>
    public enum StorageDirectory
    {
        TAPBATCH,
        TAPCLIENT
    }
}
