using ProgLib.Bridge;
using ProgLib.Controllers.Data;
using ProgLib.Instruments;
using ProgLib.Model;
using EvviVio.Model.Details;
using System;

namespace ProgLib.PostgreSql
{
	public class PostgreSqlQueryDataController : QueryDataController
	{
		/// <summary>
		/// Empty override: no query runs and the handler is never called.
		/// </summary>
		public override void ExecuteQuery (Query query, Action<BridgeResponse> handler)
		{
		}
	}
}
