/*
 * A tile adapter whose constructor just hands its grid screen to MetroAdapter.
 */
using ProgLib.Controllers.Screen;

namespace ProgLib.Controllers.Adapter
{
	public partial class SelectMetroAdapter : MetroAdapter
	{
		public SelectMetroAdapter(GridScreenController gridScreenController) : base(gridScreenController)
		{
		}
	}
}
