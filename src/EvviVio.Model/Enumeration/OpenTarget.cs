namespace EvviVio.Enumeration
{
    /// <summary>
    /// Where a chosen file is opened: in the app itself.
    /// </summary>
    public enum OpenTarget
    {
        Internal
    }
}
