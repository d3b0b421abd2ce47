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
            DashBoard icry = (DashBoard)QueryScreen.Session.LoadData();

            // No Database is set here. Single quotes in the script are sent as double quotes, e.g.
            // 'a' becomes "a".
            Delegate.Message = new RequestMessage
            {
                BridgeType = 0,
                Command = Command.ExecuteQuery,
                LastEval = tableData.LastEval,
                Parameters = new System.Collections.Generic.Dictionary<string, string>{
                  { "properties", icry.SqlServers },
                  { "query", query.Script.Replace("'","\"") }}};

            Delegate.Apply(handler); 
        }
    }
}
