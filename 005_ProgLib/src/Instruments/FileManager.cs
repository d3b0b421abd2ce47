using Newtonsoft.Json;
using System.IO;
using EvviVio.Instruments;
using EvviVio.Model.Gui;
using Foundation;

namespace ProgLib.Instruments
{
    public static class FileManager
    {
        /// <summary>
        /// readonly fixes only the array reference; its two entries can still be overwritten in
        /// place.
        /// </summary>
        static readonly string[] ReservedFiles = { ".folder", "setup.txt" };

        /// <summary>
        /// These get-only static properties can be assigned only by an initializer or the static
        /// constructor of FileManager.
        /// </summary>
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

        /// <summary>
        /// The full name is needed because System.IO, also imported here, has its own FileInfo, and
        /// the short name would be ambiguous.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeleteFile(EvviVio.Model.Gui.FileInfo fileInfo)
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteToTextFile(EvviVio.Model.Gui.FileInfo fileInfo, string content)
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteToByteFile(EvviVio.Model.Gui.FileInfo fileInfo, byte[] content)
        {

        }

        /// <summary>
        /// MessageHelper.LogException passes the simplified exception text here, so this runs
        /// without any UI.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LogMessage(string message)
        {

        }
    }
}
