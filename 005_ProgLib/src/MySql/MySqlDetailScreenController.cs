using EvviVio.Model.Bridges;
using ProgLib.Controllers.Data;
using ProgLib.Controllers.Screen;
using ProgLib.Controls;
using ProgLib.Extensions;

namespace ProgLib.MySql
{
    /// <summary>
    /// Shows the rows of the table its data controller's parent names (LoadTable).
    /// </summary>
    public class MySqlDetailScreenController : DetailScreenController
    {
        public override void LoadData(object data)
        {
            LoadTable();
        }
    }
}
