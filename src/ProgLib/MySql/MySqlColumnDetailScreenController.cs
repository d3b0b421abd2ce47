/*
 * Gives MySQL column details a screen type of their own, adding nothing to the base detail screen.
 */
using ProgLib.Controllers.Screen;

namespace ProgLib.MySql
{
    public class MySqlColumnDetailScreenController : DetailScreenController
    {
    }
}
