using System.Collections.Generic;

namespace EvviVio.Model.Bridges
{
    public class Table : EvviVio.Interfaces.IModel
    {
        public string Name { get; set; }
        /// <summary>The checksum of the table's content as the server gave it.</summary>
        public string Checksum { get; set; }
        /// <summary>
        /// RowColumn.Column in each row refers to an Order value in Columns.
        /// </summary>
        public List<Row> Rows
        {
            get; set;
        }
        public int CurrentPage { get; set; }
        public int TotalPages { get; set; }

        public List<Column> Columns { get; set; }
    }
}
