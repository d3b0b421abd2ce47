using ProgLib.Controllers.Data;
using ProgLib.Controllers.Screen;
using ProgLib.Extensions;
using EvviVio.Model.Bridges;

namespace ProgLib.MySql
{
    /// <summary>
    /// Adds nothing; all behaviour comes from DetailScreenController.
    /// </summary>
    public class MySqlColumnDetailScreenController : DetailScreenController
    {
    }
}
