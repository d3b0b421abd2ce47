using System.Collections.Generic;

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
        public string Id { get; set; }
    }
}
