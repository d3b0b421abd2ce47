/*
 * Extends a single request with a page size and the tables requested.
 */
using System.Collections.Generic;

namespace EvviVio.Model.Bridges
{
    public class MatrixRequest : SingleRequest
    {
        public int PageSize { get; set; }
        public List<RequestTable> Tables { get; set; }
    }
}
