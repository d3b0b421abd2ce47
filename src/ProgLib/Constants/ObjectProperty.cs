namespace EvviVio.Constants
{
    /// <summary>
    /// The names of a listed file's values, by which a grid's columns read them.
    /// </summary>
    public static class ObjectProperty
    {
        public const string FILE = "File";
        public const string PATH = "Path";
        public const string DIRECTORY = "Directory";
        public const string SIZE = "Size";
        public const string CREATED = "Created";
        public const string LAST_CHANGED = "LastChanged";
        public const string LAST_ACCESS = "LastAccess";
    }
}
