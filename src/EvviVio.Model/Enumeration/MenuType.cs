namespace EvviVio.Enumeration
{
    /// <summary>
    /// What an entry of a popup menu is: an item to choose, or a line between items.
    /// </summary>
    public enum MenuType
    {
        Item,
        Separator
    }
}
