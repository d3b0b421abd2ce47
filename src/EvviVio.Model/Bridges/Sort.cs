/*
 * Describes one sort on a column or header, either ascending or descending.
 */
namespace EvviVio.Model.Bridges
{
    public class Sort
    {
        public string Header { get; set; }
        public bool Ascending { get; set; }
        public string Column { get; set; }
    }
}
