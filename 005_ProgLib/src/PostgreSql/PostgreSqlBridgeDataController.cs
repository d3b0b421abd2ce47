using ProgLib.Controllers.Data;
using EvviVio.Model.Bridges;
using ProgLib.Instruments;
using UIKit;
using EvviVio.Model.Details;
using EvviVio.Enumeration;
using ProgLib.Model;

namespace ProgLib.PostgreSql
{
	/// <summary>
	/// Every touch and row handler here is an empty override, so these actions do nothing.
	/// </summary>
	public class PostgreSqlBridgeDataController : TableDataController
	{
		public override void ScriptTouched ()
		{ }

		public override void AddRow ()
		{
		}

		public override void AddTouched ()
		{
		}

		public override void EditTouched ()
		{ }

		public override void EditRow ()
		{
		}

		public override void DeleteTouched ()
		{ }
	}
}
