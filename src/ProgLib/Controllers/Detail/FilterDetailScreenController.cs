/*
 * Detail screen for filters, with no behaviour beyond the base detail screen.
 */
namespace ProgLib.Controllers.Detail
{
	public class FilterDetailScreenController : Screen.DetailScreenController
	{
	}
}
