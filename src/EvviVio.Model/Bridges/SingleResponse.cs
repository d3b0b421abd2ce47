using System.Collections.Generic;
using System.Linq;

namespace EvviVio.Model.Bridges
{
    public class SingleResponse
    {
        public string Message { get; set; }
        public bool Success { get; set; }
        /// <summary>
        /// Rows is untyped here, and MatrixResponse adds its typed Tables alongside it.
        /// </summary>
        public List<object> Rows { get; set; }

        /// <summary>The rows as dictionaries of their columns, each read again from its JSON.</summary>
        public object Data => Rows?.Select(row => System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, object>>(row.ToString())).ToList();
        public string Id { get; set; }
    }
}
