using ProgLib.Controllers.Data;
using ProgLib.Model;
using EvviVio.Model.Details;
using System;

namespace ProgLib.PostgreSql
{
	public class PostgreSqlQueryDataController : QueryDataController
	{
		/// <summary>
		/// Runs the query on the bridge; the handler gets the response.
		/// </summary>
		public override void ExecuteQuery (Query query, Action<BridgeResponse> handler)
		{
			base.ExecuteQuery (query, handler);
		}
	}
}
