namespace EvviVio.Enumeration
{
    /// <summary>
    /// How a detail screen shows its row: an existing row (Detail, the view mode) or a new one.
    /// </summary>
    public enum ScreenMode
    {
        Detail,
        Add
    }
}
