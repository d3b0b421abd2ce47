using SQLite;

namespace EvviVio.Model.Database
{
    /// <summary>
    /// Server connection record. This class places no limits on Port or TimeOut, so they may be
    /// zero or negative.
    /// </summary>
    public class Bridge
    {
        private int _Id;
        private string _Server;
        private int _Port;
        private bool _Ssl;
        private string _User;
        private string _Password;
        private int _TimeOut;
        private string _Url;
        /// <summary>
        /// SQLite-net fills Id when the row is inserted, so a new record leaves it at 0.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { set => _Id = value; }
        public string Server { set => _Server = value; }
        public int Port { set => _Port = value; }
        public bool Ssl { set => _Ssl = value; }
        public string User { set => _User = value; }
        public string Password { set => _Password = value; }
        public int TimeOut { set => _TimeOut = value; }
        public string Url { get => _Url; set => _Url = value; }
    }
}
