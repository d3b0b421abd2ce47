/*
 * Sends SQL Server queries through the bridge. ExecuteQuery builds a new message from the
 * session's dashboard, database name and the table's last evaluation. ExecuteQueryOn reuses a
 * caller's message, changing only its command, database and parameters. Both turn single quotes
 * into double quotes in the query, so 'a' becomes "a". HomeTouched returns to the navigation root.
 */
using System;
using ProgLib.Controllers.Data;
using ProgLib.Extensions;
using EvviVio.Model.Details;
using ProgLib.Interfaces;
using ProgLib.Model;


namespace ProgLib.SqlServer
{
    public class SqlServerQueryDataController : QueryDataController
    {
        public override void ExecuteQuery(Query query, Action<BridgeResponse> handler)
        {
            DashBoard dashBoard = (DashBoard)QueryScreen.Session.LoadData();

            // The message is replaced as a whole; the dashboard's SqlServers value goes in as the
            // properties parameter.
            Delegate.Message = new RequestMessage
            {
                BridgeType = 0,
                Command = Command.ExecuteQuery,
				Database = QueryScreen.Session.DatabaseName,
                LastEval = tableData.LastEval,
                Parameters = new System.Collections.Generic.Dictionary<string, string>{
                  { "properties", dashBoard.SqlServers },
                  { "query", query.Script.Replace("'","\"") }}};

            Delegate.Apply(handler);
        }

        public static void ExecuteQueryOn(string database, string query, Action<BridgeResponse> handler, IBridgeCaller caller)
        {
            caller.Message.Command = Command.ExecuteQuery;
            caller.Message.Database = database;
            // Parameters is replaced, so only "query" is sent; the caller's other message fields
            // stay as they were.
            caller.Message.Parameters = new System.Collections.Generic.Dictionary<string, string>
            {
                ["query"] = query.Replace("'", "\"")
            };

            caller.Apply(handler);
        }

        public override void HomeTouched()
        {
            viewController.NavigationController.PopToRootViewController(true);
        }
    }
}
