using SQLite;

namespace EvviVio.Model.Database
{
    /// <summary>
    /// Chart record. This class has slots for at most three series, and a slot that is not set
    /// stays null.
    /// </summary>
    public class Chart
    {
        private int _Id;
        /// <summary>
        /// AppType is a plain int, and this class gives no meaning to its values.
        /// </summary>
        private int _AppType;
        private string _Name;
        private string _Type;
        private string _Style;
        private string _Table;
        private string _XAxis;
        private string _Grouping;
        private string _Series1;
        private string _Series2;
        private string _Series3;
        private string _Calculate;
        /// <summary>
        /// SQLite-net assigns Id on insert, so it stays 0 until the row is saved.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { set => _Id = value; }
        public int AppType { set => _AppType = value; }
        public string Name { set => _Name = value; }
        public string Type { set => _Type = value; }
        public string Style { set => _Style = value; }
        public string Table { set => _Table = value; }
        public string XAxis { set => _XAxis = value; }
        public string Grouping { set => _Grouping = value; }
        public string Series1 { set => _Series1 = value; }
        public string Series2 { set => _Series2 = value; }
        public string Series3 { set => _Series3 = value; }
        public string Calculate { set => _Calculate = value; }
    }
}
