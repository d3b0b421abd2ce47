using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace BrideDex.Aura.Instruments
{
    /// <summary>
    /// Overloads take either a plain message or an Exception.
    /// </summary>
    public static class Log
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogError(string message)
        {
            // Each entry is one line, stamped with its time, appended to Paths.LogFile.
            Directory.CreateDirectory(Paths.LogDir);
            File.AppendAllText(Paths.LogFile, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {message}{Environment.NewLine}");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogError(Exception ex) { LogError(ex.ToString()); }
    }
}
