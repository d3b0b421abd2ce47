using ProgLib.Controllers.Screen;

namespace ProgLib.PostgreSql
{
	public class PostgreSqlDetailScreenController : DetailScreenController
	{
		/// <summary>
		/// Shows the rows of the table its data controller's parent names (LoadTable).
		/// </summary>
		public override void LoadData (object data)
		{
			LoadTable ();
		}
	}
}
