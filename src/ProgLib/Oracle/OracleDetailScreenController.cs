/*
 * Oracle detail screen whose LoadData override leaves the given data unused.
 */
using ProgLib.Controllers.Screen;


namespace ProgLib.Oracle
{
    public class OracleDetailScreenController : DetailScreenController
    {
        public override void LoadData(object data)
        {
        }
    }
}
