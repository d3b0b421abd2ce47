namespace ProgLib.Controllers.Adapter
{
	public partial class SelectMetroAdapter : MetroAdapter
	{
	}
}
