using EvviVio.Model.Database;
using ProgLib.Controllers.Screen;

namespace ProgLib.Oracle
{
	/// <summary>The screen where a server joins the Oracle list: the fields of a new server.</summary>
	public class OracleAddEditServerScreenController : DetailScreenController
	{
		public OracleAddEditServerScreenController()
		{
			Data = new Server();
		}
	}
}
