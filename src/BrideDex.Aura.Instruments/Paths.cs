/*
 * Works out the program's fixed file and folder locations once, in the static constructor, from
 * the working directory at the moment Paths is first used. A later change of working directory
 * does not move them. No folder is created here; Log.LogError creates LogDir before writing
 * LogFile.
 */
using System.IO;
using System.Runtime.CompilerServices;

namespace BrideDex.Aura.Instruments
{/// <summary>
 /// Manage paths
 /// </summary>
    public static class Paths
    {
        /// <summary>
        /// Private, and used only to build DataSourceFile inside the Database folder.
        /// </summary>
        private static readonly string Database;

        private static string connectionString;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Paths()
        {
            // Everything sits under the working directory that the program starts in.
            CurrentDirectory = Directory.GetCurrentDirectory();
            BridgeExeFile = Path.Combine(CurrentDirectory, Constants.BRIDGEEXE);
            // The config file is the full executable path plus ".config", so it lies beside the
            // executable as evviVio.Bridge.exe.config.
            BridgeExeConfigFile = BridgeExeFile + ".config";
            FolderSecurity = Path.Combine(CurrentDirectory, "Security");
            Database = Path.Combine(CurrentDirectory, "Database");
            DataSourceFile = Path.Combine(Database, "DataSource.xml");
            LogDir = Path.Combine(CurrentDirectory, "Log");
            LogFile = Path.Combine(LogDir, "Log.txt");
        }

        /// <summary>
        /// Write-only: the value is stored in connectionString, and there is no getter.
        /// </summary>
        public static string ConnectionString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { connectionString = value; }
        }

        public static string BridgeExeConfigFile { [MethodImpl(MethodImplOptions.NoInlining)]
        get; }

        public static string BridgeExeFile { [MethodImpl(MethodImplOptions.NoInlining)]
        get; }

        public static string CurrentDirectory { [MethodImpl(MethodImplOptions.NoInlining)]
        get; }

        public static string FolderSecurity { [MethodImpl(MethodImplOptions.NoInlining)]
        get; }

        public static string DataSourceFile { [MethodImpl(MethodImplOptions.NoInlining)]
        get; }

        public static string LogDir { [MethodImpl(MethodImplOptions.NoInlining)]
        get; }

        public static string LogFile { [MethodImpl(MethodImplOptions.NoInlining)]
        get; }
    }
}
