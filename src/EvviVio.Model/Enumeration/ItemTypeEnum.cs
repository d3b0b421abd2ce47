namespace EvviVio.Enumeration
{
    /// <summary>
    /// The kinds of item a parent's child or event is: a query, an output or a theory.
    /// </summary>
    public enum ItemTypeEnum : byte
    {
        Query,
        Output,
        Theory
    }
}
