/*
 * Holds a row's cells as RowColumn entries keyed by column order. SetColumnValue looks up that
 * order in the given column list, then either adds a new cell or replaces the value of the
 * existing one.
 */
using System.Collections.Generic;
using System.Linq;

namespace EvviVio.Model.Bridges
{
    public class Row
    {
        private EvviVio.Instruments.OrderedDictionary<string, object> dictionary;

        public List<RowColumn> Columns { get; set; }
        public int Order { get; set; }

        public void SetColumnValue(string column, object value, List<Column> columns)
        {
            // A name that is not in the list yields order 0, so the value goes to the order-0
            // cell.
            int columnOrder = columns.Where(c => c.Name == column).Select(c => c.Order).FirstOrDefault();
            RowColumn rowColumn = Columns.Where(c => c.Column == columnOrder).FirstOrDefault();

            if (rowColumn is null)
            {
                Columns.Add(new Bridges.RowColumn { Column = columnOrder, Value = value });
            }
            else
            {
                // Removing the cell and adding it back moves the updated cell to the end of
                // Columns.
                Columns.Remove(rowColumn);
                rowColumn.Value = value;
                Columns.Add(rowColumn);
            }
        }
    }
}
