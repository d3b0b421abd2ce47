using System.Collections;

namespace ProgLib.Controllers.View
{
    /// <summary>
    /// The grid's pages: the page shown (from 1) and the rows a page.
    /// </summary>
    public class Pager
    {
        public Pager(int pageSize, IList rows)
        {
            PageSize = pageSize;
            Rows = rows;
        }

        public int Page { get; set; } = 1;

        public int PageSize { get; }

        public IList Rows { get; }
    }
}
