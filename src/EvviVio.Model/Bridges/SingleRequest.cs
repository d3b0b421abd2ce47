using System.Collections.Generic;

namespace EvviVio.Model.Bridges
{
    public class SingleRequest
    {
        public SingleRequest()
        {
        }

        /// <summary>
        /// A request on a table of a database: the two go first among its parameters.
        /// </summary>
        public SingleRequest(string database, string table)
        {
            Parameters = new List<object> { database, table };
        }

        /// <summary>
        /// Base of MatrixRequest. Parameters is untyped, so values of any type may be passed.
        /// </summary>
        public string Id { get; set; }
        public string Type { get; set; }
        public string Method { get; set; }
        public List<object> Parameters { get; set; }
    }
}
