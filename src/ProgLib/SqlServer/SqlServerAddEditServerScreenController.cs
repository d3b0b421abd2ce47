using EvviVio.Model.Database;
using ProgLib.Controllers.Screen;

namespace ProgLib.SqlServer
{
	/// <summary>The screen where a server joins the SQL Server list: the fields of a new server.</summary>
	public class SqlServerAddEditServerScreenController : DetailScreenController
	{
		public SqlServerAddEditServerScreenController()
		{
			Data = new Server();
		}
	}
}
