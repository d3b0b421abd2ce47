/*
 * Carries one filter condition for a requested table: a column or header, an operator, a value and
 * optional SQL text.
 */
namespace EvviVio.Model.Bridges
{
    public class Filter
    {
        public string AndOr { get; set; }
        public string Header { get; set; }
        public string Operator { get; set; }
        public string Value { get; set; }
        public string Sql { get; set; }
        public string Column { get; set; }
    }
}
