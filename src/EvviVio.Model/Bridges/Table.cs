using System.Linq;
using System.Collections.Generic;

namespace EvviVio.Model.Bridges
{
    public class Table : EvviVio.Interfaces.IModel
    {
        public string Name { get; set; }
        /// <summary>The checksum of the table's content as the server gave it.</summary>
        public string Checksum { get; set; }

        /// <summary>The table a row of a table list names: its first column's value.</summary>
        public void SetNameFromRow(Row row) => Name = row.Columns?.FirstOrDefault()?.Value?.ToString();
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
