using SQLite;

namespace EvviVio.Model.Database
{
    public class ThemeColor
    {
        private int _Id;
        private string _Name;
        /// <summary>
        /// Kept as text, with no colour-format check.
        /// </summary>
        private string _HexValue;
        [PrimaryKey, AutoIncrement]
        public int Id { set => _Id = value; }
        public string Name { set => _Name = value; }
        public string HexValue { set => _HexValue = value; }
    }
}
