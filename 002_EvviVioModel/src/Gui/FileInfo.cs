using System;
using EvviVio.Enumeration;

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

        /// <summary>
        /// A file to be created: its name without the extension, its kind and extension, and what
        /// writes it once its name is settled.
        /// </summary>
        private string _FileName; private ExportFileType _FileType; private string _Extension; private Action _Delegate;
        public string FileName { get => _FileName; set => _FileName = value; }
        public ExportFileType FileType { get => _FileType; set => _FileType = value; }
        public string Extension { get => _Extension; set => _Extension = value; }
        public Action Delegate { get => _Delegate; set => _Delegate = value; }

        public enum ExportFileType
        {
            Pdf
        }

        /// <summary>
        /// A file of a folder's listing: its name on disk (File) and as shown (FileExs, without its
        /// extension), its folder's name, its size in bytes and its times; the app's folder it is
        /// kept in, and what opens it once it is chosen.
        /// </summary>
        public string File { get; set; }
        public string FileExs { get; set; }
        public string Directory { get; set; }
        public long Size { get; set; }
        public DateTime Created { get; set; }
        public DateTime LastModified { get; set; }
        public DateTime Modified { get => LastModified; set => LastModified = value; }
        public DateTime LastUsed { get; set; }
        public StorageDirectory StorageDirectory { get; set; }
        public Action<FileInfo> OpenSelected { get; set; }

        /// <summary>
        /// A file named in the file browser: its full name, and how it is to be opened.
        /// </summary>
        public string LocalFileName { get; set; }
        public OpenTarget OpenTarget { get; set; }
        public ScreenMode ScreenMode { get; set; }
    }
}
