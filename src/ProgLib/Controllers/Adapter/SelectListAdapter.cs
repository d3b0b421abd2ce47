/*
 * A list adapter whose constructor just hands its grid screen to ListAdapter.
 */
using ProgLib.Controllers.Screen;

namespace ProgLib.Controllers.Adapter
{
	public partial class SelectListAdapter : ListAdapter
	{
		public SelectListAdapter(GridScreenController gridScreenController) : base(gridScreenController)
		{
		}
	}
}
