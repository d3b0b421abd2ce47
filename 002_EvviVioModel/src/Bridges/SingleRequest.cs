using System.Collections.Generic;

namespace EvviVio.Model.Bridges
{
    public class SingleRequest
    {
        /// <summary>
        /// Base of MatrixRequest. Parameters is untyped, so values of any type may be passed.
        /// </summary>
        public string Id { get; set; }
        public string Type { get; set; }
        public string Method { get; set; }
        public List<object> Parameters { get; set; }
    }
}
