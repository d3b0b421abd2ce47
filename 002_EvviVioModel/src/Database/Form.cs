using SQLite;

namespace EvviVio.Model.Database
{
    /// <summary>
    /// Form record. Type is a bare int, and Id is assigned by SQLite-net on insert.
    /// </summary>
    public class Form
    {
        private int _Id;
        private int _Type;
        private string _Table;
        [PrimaryKey, AutoIncrement]
        public int Id { set => _Id = value; }
        public int Type { set => _Type = value; }
        public string Table { set => _Table = value; }
    }
}
