namespace EvviVio.Enumeration
{
    /// <summary>
    /// The size of a popup menu's items and text.
    /// </summary>
    public enum MenuStyle
    {
        Normal,
        Large
    }
}
