/*
 * Detail screen controller that loads nothing, because its LoadData override is empty.
 */
using ProgLib.Controllers.Screen;

namespace ProgLib.SqlServer
{
	public class SqlServerDetailScreenController : DetailScreenController
	{
		public override void LoadData (object data)
		{
		}
	}
}
