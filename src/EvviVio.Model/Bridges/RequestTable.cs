/*
 * Names one table to fetch, along with its own filters, sorts, page number and page size.
 */
using System.Collections.Generic;

namespace EvviVio.Model.Bridges
{
    public class RequestTable
    {
        public string Name { get; set; }
        public List<Filter> Filters { get; set; }
        public List<Sort> Sorts { get; set; }
        public int Page { get; set; }
        public int PageSize { get; set; }
    }
}
