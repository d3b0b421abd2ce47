/*
 * Carries a script to run, either a query or a non-query, plus a tag.
 */
namespace EvviVio.Model.Details
{
    public class Query
    {
        private string _QueryText;
        private string _NonQuery;
        private object _Tag;
        /// <summary>
        /// Script checks only for null, so an empty QueryText still wins over NonQuery.
        /// </summary>
        public string QueryText { get => _QueryText; set => _QueryText = value; }
        public string NonQuery { get => _NonQuery; set => _NonQuery = value; }
        /// <summary>
        /// Tag is write-only and nothing here reads it.
        /// </summary>
        public object Tag { set => _Tag = value; }
        /// <summary>The text that runs: the query's, else the non-query's.</summary>
        public string Script => _QueryText ?? _NonQuery;
    }
}
