using ProgLib.Controllers.Data;

namespace ProgLib.PostgreSql
{
	/// <summary>
	/// The script runs on the parent's database and a table's row opens its rows; every other
	/// touch and row handler here is an empty override, so those actions do nothing.
	/// </summary>
	public class PostgreSqlBridgeDataController : TableDataController
	{
		public override void ScriptTouched ()
		{
			RunScript ();
		}

		/// <summary>A table's row opens its rows in the PostgreSQL detail screen.</summary>
		public override void TapOnDisclosure (int index)
		{
			OpenTable (index, new PostgreSqlBridgeDataController (), new PostgreSqlDetailScreenController ());
		}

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
