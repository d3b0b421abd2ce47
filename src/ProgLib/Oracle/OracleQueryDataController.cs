/*
 * Sends a query script through the bridge and passes the reply to the caller's handler, building a
 * fresh request message from the session's dashboard and the current table data.
 */
using System;
using ProgLib.Controllers.Data;
using ProgLib.Extensions;
using ProgLib.Model;
using EvviVio.Model.Details;

namespace ProgLib.Oracle
{
    public class OracleQueryDataController : QueryDataController
    {
        public override void ExecuteQuery(Query query, Action<ProgLib.Model.BridgeResponse> handler)
        {
            // The session's loaded data must be a DashBoard, or this cast throws.
            DashBoard dashBoard = (DashBoard)QueryScreen.Session.LoadData();

            // No Database is set here; the script is sent as it is written.
            Delegate.Message = new RequestMessage
            {
                BridgeType = 0,
                Command = Command.ExecuteQuery,
                LastEval = tableData.LastEval,
                Parameters = new System.Collections.Generic.Dictionary<string, string>{
                  { "properties", dashBoard.SqlServers },
                  { "query", query.Script }}};

            // The message built above replaces the whole shared message before sending.
            Delegate.Apply(handler); 
        }
    }
}
