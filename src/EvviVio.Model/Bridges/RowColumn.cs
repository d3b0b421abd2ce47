/*
 * Pairs a cell value with the order number of its column.
 */
namespace EvviVio.Model.Bridges
{
    public class RowColumn
    {
        public int Column { get; set; }
        public object Value { get; set; }
    }
}
