/*
 * Detail screen controller whose data loading is overridden to do nothing.
 */
using ProgLib.Controllers.Screen;

namespace ProgLib.SqlServer
{
	public class SqlServerColumnDetailScreenController : DetailScreenController
	{
		#region Methods

		public override void LoadData (object data)
		{
		}

		#endregion
	}
}
