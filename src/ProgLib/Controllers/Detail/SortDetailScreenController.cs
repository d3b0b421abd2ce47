/*
 * Detail screen for sorting, with no behaviour beyond the base detail screen.
 */
namespace ProgLib.Controllers.Detail
{
    public class SortDetailScreenController : Screen.DetailScreenController
	{

	}
}
