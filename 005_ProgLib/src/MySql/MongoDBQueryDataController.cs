using System;
using ProgLib.Controllers.Data;
using ProgLib.Enumeration;
using ProgLib.Instruments;
using ProgLib.Model;
using EvviVio.Model.Details;
using ProgLib.Controllers.Screen;
using EvviVio.Model.Screens;
using static ProgLib.Enumeration.Constants;

namespace ProgLib.MySql
{
	/// <summary>
	/// Query data controller for MongoDB, declared in the ProgLib.MySql namespace next to the MySQL
	/// controllers.
	/// </summary>
	public class MongoDBQueryDataController : QueryDataController
	{ 
		public override void ExecuteQuery(EvviVio.Model.Details.Query query, Action<BridgeResponse> handler)
		{
			base.ExecuteQuery(query, handler);
		}
    }
}
