/*
 * Sealed detail screen for directories, with no behaviour beyond the base.
 */
namespace ProgLib.Controllers.Detail
{
    public sealed class DirectoryDetailScreenController : Screen.DetailScreenController
    {
    }
}
