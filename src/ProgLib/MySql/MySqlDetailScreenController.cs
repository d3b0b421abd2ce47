using ProgLib.Controllers.Screen;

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
