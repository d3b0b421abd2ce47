/*
 * Extends a single response with the list of tables returned.
 */
using System.Collections.Generic;

namespace EvviVio.Model.Bridges
{
    public class MatrixResponse : SingleResponse
    {
        public List<Table> Tables { get; set; }
    }
}
