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

        public FileInfo()
        {
        }

        /// <summary>An export's file: the folder it goes to and its name.</summary>
        public FileInfo(string path, string name)
        {
            Path = path;
            Name = name;
        }

        /// <summary>A file to send to the server: its name and kind, and where and with what it goes.</summary>
        public FileInfo(string path, string name, string extension, string[] fileTypes, string uploadUrl, string fileName, System.Collections.Generic.Dictionary<string, object> addData)
            : this(path, name)
        {
            Extension = extension;
            FileTypes = fileTypes;
            UploadUrl = uploadUrl;
            FileName = fileName;
            AddData = addData;
        }

        public string[] FileTypes { get; set; }
        public string UploadUrl { get; set; }
        public System.Collections.Generic.Dictionary<string, object> AddData { get; set; }

        /// <summary>
        /// How an export's file goes: to the device or to the server (FileDirection), by which
        /// method, the server's action and upload path; and the mail form it goes with.
        /// </summary>
        public string FileDirection { get; set; }
        public string ExportMethod { get; set; }
        public string ServerAction { get; set; }
        public string UploadPath { get; set; }
        public bool ClearFirst { get; set; }
        public string CustomBody { get; set; }
        public string Subject { get; set; }
        public string EmailDevAddress { get; set; }
        public string Recipients { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ReplyTo { get; set; }
        public string BeforeFunction { get; set; }
        public string CompletionFunction { get; set; }
        public string FromAddress { get; set; }
    }
}
