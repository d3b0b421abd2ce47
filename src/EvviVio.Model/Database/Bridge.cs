using System.Collections.Generic;
using SQLite;

namespace EvviVio.Model.Database
{
    /// <summary>
    /// Server connection record. This class places no limits on Port or TimeOut, so they may be
    /// zero or negative.
    /// </summary>
    public class Bridge : FormField
    {
        private int _Id;
        private string _Server;
        private int _Port;
        private bool _Ssl;
        private string _User;
        private string _Password;
        private int _TimeOut;
        private string _LocalIP;
        private string _ExternalIP;
        private string _PageTemplate;
        private string _MarginTemplate;
        private string _OneLineTemplate;
        private string _Slides;
        private string _Name;
        private int _PlatformBridgeId;
        /// <summary>
        /// The bridge's own colours: one icon colour and one item colour (ThemeColor.BridgeIcon).
        /// </summary>
        private ICollection<ThemeColor> _ThemeColors = new List<ThemeColor>();
        /// <summary>
        /// SQLite-net fills Id when the row is inserted, so a new record leaves it at 0.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public override int Id { get => _Id; set => _Id = value; }
        public string Server { get => _Server; set => _Server = value; }
        public int Port { get => _Port; set => _Port = value; }
        public bool Ssl { get => _Ssl; set => _Ssl = value; }
        public string User { get => _User; set => _User = value; }
        public string Password { get => _Password; set => _Password = value; }
        public int TimeOut { get => _TimeOut; set => _TimeOut = value; }
        public string LocalIP { get => _LocalIP; set => _LocalIP = value; }
        public string ExternalIP { get => _ExternalIP; set => _ExternalIP = value; }
        public string PageTemplate { get => _PageTemplate; set => _PageTemplate = value; }
        public string MarginTemplate { get => _MarginTemplate; set => _MarginTemplate = value; }
        public string OneLineTemplate { get => _OneLineTemplate; set => _OneLineTemplate = value; }
        public string Slides { get => _Slides; set => _Slides = value; }
        public override string Name { get => _Name; set => _Name = value; }
        public int PlatformBridgeId { get => _PlatformBridgeId; set => _PlatformBridgeId = value; }
        public ICollection<ThemeColor> ThemeColors { get => _ThemeColors; set => _ThemeColors = value; }
        /// <summary>
        /// When the bridge was last edited and reached, whether it is in use, and whether it shows
        /// its data as a grid and as a chart.
        /// </summary>
        public System.DateTime? LastEDate { get; set; }
        public System.DateTime? LastAccDate { get; set; }
        public bool Active { get; set; }
        public bool Grid { get; set; }
        public bool Chart { get; set; }
        /// <summary>
        /// The bridge's address, made of its local IP and port ("https" where Ssl is set); it is
        /// not stored.
        /// </summary>
        public string Url => (_Ssl ? "https" : "http") + "://" + _LocalIP + ":" + _Port + "/";
    }
}
