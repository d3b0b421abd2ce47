using System.Collections.Generic;

namespace EvviVio.Model.Table
{
    /// <summary>A column of a table row, by its name; a name is a column header.</summary>
    public record ColumnHeader(string Name)
    {
        public static implicit operator ColumnHeader(string name) => new ColumnHeader(name);
    }

    /// <summary>A row of a table: each column's value.</summary>
    public class TableRow
    {
        public Dictionary<ColumnHeader, object> ColumnHeaderAndData { get; } = new Dictionary<ColumnHeader, object>();
    }
}
