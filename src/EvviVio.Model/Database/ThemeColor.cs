using SQLite;

namespace EvviVio.Model.Database
{
    public class ThemeColor : FormField
    {
        private int _Id;
        private string _Name;
        /// <summary>
        /// Kept as text, with no colour-format check.
        /// </summary>
        private string _HexValue;
        private int _R;
        private int _G;
        private int _B;
        private float _Red;
        private float _Green;
        private float _Blue;
        private int? _BridgeId;
        /// <summary>
        /// Null for a colour of no bridge; true for a bridge's icon colour, false for its item
        /// colour.
        /// </summary>
        private bool? _BridgeIcon;
        private string _ColorFrom;
        private string _ColorTo;
        private string _Color;
        private string _Font;
        private string _Image;
        [PrimaryKey, AutoIncrement]
        public override int Id { get => _Id; set => _Id = value; }
        public override string Name { get => _Name; set => _Name = value; }
        public string HexValue { get => _HexValue; set => _HexValue = value; }
        public int R { get => _R; set => _R = value; }
        public int G { get => _G; set => _G = value; }
        public int B { get => _B; set => _B = value; }
        public float Red { get => _Red; set => _Red = value; }
        public float Green { get => _Green; set => _Green = value; }
        public float Blue { get => _Blue; set => _Blue = value; }
        public int? BridgeId { get => _BridgeId; set => _BridgeId = value; }
        public bool? BridgeIcon { get => _BridgeIcon; set => _BridgeIcon = value; }
        public string ColorFrom { get => _ColorFrom; set => _ColorFrom = value; }
        public string ColorTo { get => _ColorTo; set => _ColorTo = value; }
        public string Color { get => _Color; set => _Color = value; }
        public string Font { get => _Font; set => _Font = value; }
        public string Image { get => _Image; set => _Image = value; }
        /// <summary>
        /// Where a colour of a colour dictionary stands: its dictionary, key, place in it, value
        /// (ARGB hex), the table it colours and what else it says.
        /// </summary>
        public string ColorDictionary { get; set; }
        public string ColorKey { get; set; }
        public int OrdinalPosition { get; set; }
        public string Value { get; set; }
        public string TableName { get; set; }
        public string Metadata { get; set; }
    }
}
