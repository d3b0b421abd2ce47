/*
 * Holds string constants used as setting key names and file names, such as the bridge executable
 * and license file names. Because they are const, their values are compiled into every assembly
 * that uses them, so changing one means rebuilding those assemblies.
 */
using System.Runtime.CompilerServices;

namespace BrideDex.Aura.Instruments
{
    public class Constants
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Constants()
        {
        }

        /// <summary>
        /// Paths joins this name to the working directory for BridgeExeFile and appends ".config"
        /// for BridgeExeConfigFile.
        /// </summary>
        public const string BRIDGEEXE = "evviVio.Bridge.exe";

        public const string CERTIFICATEKEY = "CertificateName";

        public const string DATEFORMAT = "DateFormat";

        public const string DB2LOOKPATH = "db2lookPath";

        public const string DEMOVERSION = "Demo";

        public const string EVENTLOGSOURCE = "EVENT_LOG_SOURCE";

        public const string LICENSEFILE = "EvviVio.license";

        public const string LOGERROR = "LogError";

        public const string LOGFILE = "LOG_FILE";

        public const string QUERYTIMEOUT = "QueryTimeOut";

        public const string SERVICEPORT = "ServicePort";

        public const string SSLKEY = "SSL";

        public const string TIMEOUT = "SessionTimeOut";

        public const string VALIDATEKEY = "ValidateDeviceId";

        public const string WORKSPACEPATH = "WorkSpacePath";

        public const string TFSSERVICEDOMAIN = "TFSServiceDomain";

        public const string MYSQLCHARSET = "MySqlCharSet";

        public const string ACCESSPROVIDER = "AccessProvider";
    }
}
