/*
 * Builds a DB2 query as a script command without sending it. The query becomes the full list of
 * bridge methods, and a result dictionary marks the operation as Script in the body rows. With a
 * handler, both return at once inside a BridgeResponse; without one, they are stored on the
 * controller.
 */
using System;
using System.Collections.Generic;
using EvviVio.Model.Details;
using ProgLib.Model;
using ProgLib.Controllers.Data;
using ProgLib.Enumeration;

namespace ProgLib.DB2
{
	public class DB2QueryDataController : QueryDataController
	{
		public override void ExecuteQuery( Query query, Action<BridgeResponse> handler )
		{
			// Starts with one header row of an empty column and Method, and with no data rows.
			var resultColumns = new List<BArray> { new BArray { "", "Method" } };
			var resultRows = new List<BArray>();

			var command = new Command(query, 0, null, resultColumns, resultRows, tableType: CurrentTableMode);
			var allBridgeMethods = command.ToAllMethods(ActionType.Query);

			var bdict = new BDictionary();
			bdict[Constants.OperationType] = CommandType.Script.ToString();
			bdict[Constants.AreaType] = AreaType.Rows.ToString();
			bdict[Constants.LocationType] = LocationType.Body.ToString();


			if (handler != null)
			{
				var responseMessage = new ResponseMessage { AllBridgeMethods = allBridgeMethods, ResultDictionary = bdict };

				handler?.Invoke(new BridgeResponse(responseMessage, new BridgeRequest(new BridgeName(ActionType.Query))));
			}
			else
			{
				AllBridgeMethods = allBridgeMethods;
				ResultDictionary = bdict;
			}
		}
	}
}
