using EvviVio.Model.Bridges;
using ProgLib.Controllers.Data;
using ProgLib.Controllers.Screen;
using ProgLib.Controls;
using ProgLib.Extensions;

namespace ProgLib.MySql
{
    /// <summary>
    /// The empty override ignores the given data; loading comes from elsewhere.
    /// </summary>
    public class MySqlDetailScreenController : DetailScreenController
    {
        public override void LoadData(object data)
        {
            
        }
    }
}
