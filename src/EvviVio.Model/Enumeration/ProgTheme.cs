namespace EvviVio.Enumeration
{
    /// <summary>
    /// The looks the app can take.
    /// </summary>
    public enum ProgTheme
    {
        Default,
        Blue
    }
}
