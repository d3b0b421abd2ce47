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

        /// <summary>The label beside the pages, which a screen's own button (an agent's) writes on.</summary>
        public UIKit.UILabel Button { get; set; }
    }
}
