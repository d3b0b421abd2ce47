namespace ProgLib.Controllers.Adapter
{
	public partial class SelectListAdapter : ListAdapter
	{
	}
}
