/*
 * Holds a form's settings as a SQLite row: its type, the table it works on, a host address and
 * port with a secure flag and certificate, its title, theme and an index. Each property only
 * passes its value to a backing field, with no checks.
 */
using SQLite;

namespace EvviVio.Model.Database
{
    public class Form : FormField
    {
        private int _Id;
        private int _Type;
        private string _Table;
        private string _IP;
        private int _Port;
        private bool _Secure;
        private string _Certificate;
        private string _Title;
        private string _Theme;
        private bool _Lingual;
        private int _Index;
        /// <summary>
        /// sqlite-net numbers Id itself on insert, as the table's primary key.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public override int Id { get => _Id; set => _Id = value; }
        public int Type { get => _Type; set => _Type = value; }
        public string Table { get => _Table; set => _Table = value; }
        public string IP { get => _IP; set => _IP = value; }
        public int Port { get => _Port; set => _Port = value; }
        /// <summary>
        /// Secure and Certificate are separate columns; setting one does not require or change the
        /// other.
        /// </summary>
        public bool Secure { get => _Secure; set => _Secure = value; }
        public string Certificate { get => _Certificate; set => _Certificate = value; }
        public string Title { get => _Title; set => _Title = value; }
        public string Theme { get => _Theme; set => _Theme = value; }
        public bool Lingual { get => _Lingual; set => _Lingual = value; }
        /// <summary>
        /// The index of a new chart's first slide.
        /// </summary>
        public int Index { get => _Index; set => _Index = value; }
    }
}
