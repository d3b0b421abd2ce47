using ProgLib.Controllers.Screen;

namespace ProgLib.PostgreSql
{
	public class PostgreSqlDetailScreenController : DetailScreenController
	{
		/// <summary>
		/// Empty override, so loading data on this screen does nothing.
		/// </summary>
		public override void LoadData (object data)
		{
		}
	}
}
