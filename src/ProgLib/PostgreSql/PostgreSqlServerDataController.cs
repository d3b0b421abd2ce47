/*
 * Server grid for PostgreSQL. The three headers, the row columns they read and their widths match
 * index by index: Server reads Server_Name at width 250. Loading, adding and token calls do
 * nothing.
 */
using System.Collections.Generic;
using ProgLib.Controllers.Data;

namespace ProgLib.PostgreSql
{
	public class PostgreSqlServerDataController : ServerDataController
	{
		public override List<string> ColumnHeaders {
			get {
				// Each get builds a new list.
				return new List<string> { "Server", "Domain", "Status" };
			}
		}

		public override List<string> ColumnNames {
			get {
				return new List<string> { "Server_Name", "Domain", "Status" };
			}
		}

		public override List<int> ColumnWidths {
			get {
				return new List<int> { 250, 125, 110 };
			}
		}

		public override void LoadData (Model.Parent parent)
		{
		}

		public override void AddRow ()
		{
		}

		public override void GetToken (object data)
		{
		}
	}
}
