using ProgLib.Controllers.Screen;
using ProgLib.Controls;
using ProgLib.Extensions;
using ProgLib.Instruments;
using EvviVio.Model.Bridges;
using EvviVio.Model.Details;
using EvviVio.Enumeration;
using ProgLib.Controllers.Data;
using ProgLib.Model;


namespace ProgLib.Oracle
{
    public class OracleDetailScreenController : DetailScreenController
    {
        /// <summary>
        /// The empty override ignores the passed data, so this screen loads nothing itself.
        /// </summary>
        public override void LoadData(object data)
        {
        }
    }
}
