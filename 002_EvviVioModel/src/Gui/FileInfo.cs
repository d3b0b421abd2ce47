namespace EvviVio.Model.Gui
{
    /// <summary>
    /// Within this namespace, this name hides System.IO.FileInfo, so code that also imports
    /// System.IO must qualify it.
    /// </summary>
    public class FileInfo
    {
        /// <summary>
        /// Parent links build a tree, and a node whose Parent was never set stays null.
        /// </summary>
        private string _Name; private string _FullName; private FileInfo _Parent; private bool _IsDirectory;
        public string Name { get => _Name; set => _Name = value; }
        /// <summary>The folder the file is in.</summary>
        public string Path { get; set; }
        public string FullName { get => _FullName; set => _FullName = value; }
        public FileInfo Parent { set => _Parent = value; }
        public bool IsDirectory { get => _IsDirectory; set => _IsDirectory = value; }
    }
}
