/*
 * Describes the app's working folder, its Log subfolder and the log file as model FileInfo
 * records, fixed once when the static constructor runs, then deletes, writes, lists and logs
 * through the FullName of such records. The paths are read only once, so a later change of the
 * current directory does not move them. LogMessage creates the Log folder on every call, so no
 * setup call has to come first. The model's FileInfo is always written out in full because
 * System.IO, also imported, has its own FileInfo.
 */
using System;
using System.Linq;
using System.IO;

namespace ProgLib.Instruments
{
    public static class FileManager
    {
        /// <summary>
        /// Matched against the bare Name with case-sensitive string equality, in any folder: a file
        /// or folder named setup.txt is kept, one named Setup.txt is not.
        /// </summary>
        static readonly string[] ReservedFiles = { ".folder", "setup.txt" };

        /// <summary>
        /// The home folder is the working directory that the app starts in; the log is Log.txt in
        /// its Log folder.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static FileManager()
        {
            string home = Directory.GetCurrentDirectory();
            HomeDirectory = new EvviVio.Model.Gui.FileInfo { Name = Path.GetFileName(home), FullName = home, IsDirectory = true };
            LogDirectory = new EvviVio.Model.Gui.FileInfo { Name = "Log", FullName = Path.Combine(home, "Log"), Parent = HomeDirectory, IsDirectory = true };
            // With a start folder of /var/app, this gives /var/app/Log and /var/app/Log/Log.txt.
            LogFile = new EvviVio.Model.Gui.FileInfo { Name = "Log.txt", FullName = Path.Combine(LogDirectory.FullName, "Log.txt"), Parent = LogDirectory };
        }

        public static EvviVio.Model.Gui.FileInfo HomeDirectory
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        public static EvviVio.Model.Gui.FileInfo LogDirectory
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        public static EvviVio.Model.Gui.FileInfo LogFile
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeleteFile(EvviVio.Model.Gui.FileInfo fileInfo)
        {
            // The reserved files stay; a folder goes with all it holds.
            if (ReservedFiles.Contains(fileInfo.Name))
                return;
            // With recursive set, the folder's files and subfolders go too; Directory.Delete
            // throws if the folder is missing, while File.Delete does not throw for a missing
            // file.
            if (fileInfo.IsDirectory)
                Directory.Delete(fileInfo.FullName, true);
            else
                File.Delete(fileInfo.FullName);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteToTextFile(EvviVio.Model.Gui.FileInfo fileInfo, string content)
        {
            // Creates the file or replaces its whole content; the parent folder must already
            // exist.
            File.WriteAllText(fileInfo.FullName, content);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteToByteFile(EvviVio.Model.Gui.FileInfo fileInfo, byte[] content)
        {
            File.WriteAllBytes(fileInfo.FullName, content);
        }

        /// <summary>
        /// The files in a folder, each with its name on disk and as shown, its folder, its size and
        /// its times.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Collections.Generic.List<EvviVio.Model.Gui.FileInfo> GetFiles(EvviVio.Model.Gui.FileInfo directory)
        {
            // Lists only the files directly inside the folder, not subfolders; FileExs drops just
            // the last extension, so report.tar.gz gives report.tar. These records fill File and
            // Path rather than the Name and FullName that the other methods here read.
            return new DirectoryInfo(directory.FullName).GetFiles().Select(file => new EvviVio.Model.Gui.FileInfo
            {
                File = file.Name, FileExs = Path.GetFileNameWithoutExtension(file.Name), Path = file.DirectoryName,
                Directory = file.Directory.Name, Size = file.Length, Created = file.CreationTime,
                LastModified = file.LastWriteTime, LastUsed = file.LastAccessTime
            }).ToList();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LogMessage(string message)
        {
            // Each entry is one line, stamped with its time, appended to the log file.
            Directory.CreateDirectory(LogDirectory.FullName);
            // The stamp is local time, 24-hour, year first; AppendAllText creates the file on
            // first use.
            File.AppendAllText(LogFile.FullName, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {message}{Environment.NewLine}");
        }
    }
}
