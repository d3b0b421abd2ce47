/*
 * Gives Oracle column details their own, otherwise unchanged detail screen.
 */
using ProgLib.Controllers.Screen;

namespace ProgLib.Oracle
{
    public class OracleColumnDetailScreenController : DetailScreenController
    {
    }
}
