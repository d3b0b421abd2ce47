/*
 * Holds one chart's settings as a row that SQLite maps by its public properties. These cover which
 * table and columns feed the chart (XAxis, Grouping, up to three series, Calculate), how it looks
 * (type, style, theme, sizes, stroke) and its exchange id. Each property reads or writes its
 * backing field, or is an auto-property, with no checks, so any value, null included, is stored
 * exactly as given.
 */
using SQLite;

namespace EvviVio.Model.Database
{
    public class Chart : FormField
    {
        private int _Id;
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
        private string _Title;
        private string _Theme;
        private bool _Lingual;
        private bool _Double;
        private float _Radius;
        private float _Thickness;
        private float _Gap;
        private bool _Animation;
        private bool _Stroke;
        private float _StrokeSize;
        private string _StrokeColor;
        private bool _Reorder;
        private int _XChgId;
        /// <summary>
        /// sqlite-net makes Id the table's auto-numbered primary key. The database assigns it when
        /// the row is inserted, and sqlite-net writes it back to this object. It overrides the Id
        /// of the base FormField.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public override int Id { get => _Id; set => _Id = value; }
        public int AppType { get => _AppType; set => _AppType = value; }
        public override string Name { get => _Name; set => _Name = value; }
        public string Type { get => _Type; set => _Type = value; }
        public string Style { get => _Style; set => _Style = value; }
        /// <summary>
        /// Table holds a name as text, while TableId holds a number. They are separate columns, and
        /// nothing here keeps them in step.
        /// </summary>
        public string Table { get => _Table; set => _Table = value; }
        public string XAxis { get => _XAxis; set => _XAxis = value; }
        public string Grouping { get => _Grouping; set => _Grouping = value; }
        /// <summary>
        /// Up to three series can be named, each in its own column; any series left unset stays
        /// null.
        /// </summary>
        public string Series1 { get => _Series1; set => _Series1 = value; }
        public string Series2 { get => _Series2; set => _Series2 = value; }
        public string Series3 { get => _Series3; set => _Series3 = value; }
        public string Calculate { get => _Calculate; set => _Calculate = value; }
        public string Title { get => _Title; set => _Title = value; }
        public string Theme { get => _Theme; set => _Theme = value; }
        public bool Lingual { get => _Lingual; set => _Lingual = value; }
        public bool Double { get => _Double; set => _Double = value; }
        /// <summary>
        /// Radius, Thickness and Gap are floats with no range enforced, so negative or zero values
        /// are stored as given.
        /// </summary>
        public float Radius { get => _Radius; set => _Radius = value; }
        public float Thickness { get => _Thickness; set => _Thickness = value; }
        public float Gap { get => _Gap; set => _Gap = value; }
        /// <summary>The chart's exchange id, which a stat script names (ServerDataController.GetToken).</summary>
        public int XChgId { get => _XChgId; set => _XChgId = value; }
        /// <summary>The chart's place in its list, and the table its data comes from.</summary>
        public int Position { get; set; }
        public int TableId { get; set; }
        /// <summary>
        /// StrokeSize and StrokeColor are kept whether or not Stroke is set; nothing here clears
        /// them when it is off.
        /// </summary>
        public bool Animation { get => _Animation; set => _Animation = value; }
        public bool Stroke { get => _Stroke; set => _Stroke = value; }
        public float StrokeSize { get => _StrokeSize; set => _StrokeSize = value; }
        public string StrokeColor { get => _StrokeColor; set => _StrokeColor = value; }
        public bool Reorder { get => _Reorder; set => _Reorder = value; }
    }
}
