namespace EvviVio.Model.Bridges
{
    public class Column
    {
        public string Name { get; set; }
        public string Header { get; set; }
        public int Length { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Row.SetColumnValue stores this Order as RowColumn.Column, not a list index.
        /// </summary>
        public int Order { get; set; }
        public string Hide { get; set; }
        /// <summary>The text shown over the column, its width in points and whether it has a menu.</summary>
        public string Text { get; set; }
        public int Width { get; set; }
        public bool HasMenu { get; set; }
    }
}
