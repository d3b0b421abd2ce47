/*
 * Passes the query and its handler on to QueryDataController's ExecuteQuery unchanged.
 */
using System;
using ProgLib.Controllers.Data;
using ProgLib.Model;

namespace ProgLib.MySql
{
	public class MySqlQueryDataController : QueryDataController
	{
		public override void ExecuteQuery(EvviVio.Model.Details.Query query, Action<BridgeResponse> handler)
		{
			base.ExecuteQuery(query, handler);
		}
    }
}
