using System.Collections.Generic;

namespace EvviVio.Model.Screens
{
    /// <summary>
    /// A server kind's table as the bridge gave it: its rows, each its columns by name; the last
    /// evaluation a query goes with, and the theme it shows in.
    /// </summary>
    public class TableData
    {
        public List<Dictionary<string, object>> Rows { get; set; } = new List<Dictionary<string, object>>();
        public object LastEval { get; set; }
        public string Theme { get; set; }
    }
}
