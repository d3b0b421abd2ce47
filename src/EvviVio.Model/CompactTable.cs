using System.Collections.Generic;

namespace EvviVio.Model
{
    /// <summary>
    /// A table reduced to the names of its columns, as the SQL Server generator reads it.
    /// </summary>
    public class CompactTable
    {
        public List<string> ColumnNames { get; set; }
    }
}
