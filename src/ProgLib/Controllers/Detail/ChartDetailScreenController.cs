/*
 * Detail screen for charts that adds nothing to the base detail screen.
 */
namespace ProgLib.Controllers.Detail
{
    public class ChartDetailScreenController : Screen.DetailScreenController
    {
    }
}
