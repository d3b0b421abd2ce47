namespace EvviVio.Constants
{
    /// <summary>
    /// Texts that values are shown with: a space between parts, and a size in bytes.
    /// </summary>
    public static class Standard
    {
        public const string SPACE = " ";
        public const string BYTES_FORMAT = "{0:N0} bytes";
    }
}
