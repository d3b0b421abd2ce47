/*
 * Lists the MongoDB bridge's servers, adds servers and opens a server's database. Every call
 * builds a single request against "database"/"servers" with BridgeType "mongodb" and a different
 * BridgeMethod, and sends it with MakeDatabaseCall. Every answer comes back to HandleResult, which
 * routes it by the method the request was sent with. The column headers, names and widths are
 * three parallel lists, matched by index.
 */
using System.Collections.Generic;
using ProgLib.Controllers.Data;
using ProgLib.Enumeration;
using ProgLib.Extensions;
using EvviVio.Model.Database;
using ProgLib.Model;
using EvviVio.Model.Bridges;
using EvviVio.Model.Table;

namespace ProgLib.MongoDB
{
    public class MongoDBDataController : ServerDataController
    {
        /// <summary>
        /// A new list on each read; its seven entries line up by index with ColumnNames and
        /// ColumnWidths.
        /// </summary>
        public override List<string> ColumnHeaders
        {
            get
            {

                return new List<string>()
                {
                    Constants.COLUMN_NAME_COLUMN_HEADER,
                    Constants.HOST_NAME_COLUMN_HEADER,
                    Constants.PORT_NAME_COLUMN_HEADER,
                    Constants.USER_NAME_COLUMN_HEADER,
                    Constants.PASSWORD_NAME_COLUMN_HEADER,
                    Constants.DATABASE_COLUMN_HEADER,
                    Constants.SERVER_TYPE_COLUMN_HEADER,
                };
            }
        }

        // NOTE: This should be the same length as ColumnHeaders and in the same order
        public override List<string> ColumnNames
        {
            // AddRow compares each row header's name with these by EqualsIgnoreCase and passes the
            // index of the match to SetProperty.
            get
            {
                return new List<string>
                {
                    "name",
                    "host",
                    "port",
                    "username",
                    "password",
                    "database",
                    "serverType"
                };
            }
        }

        /// <summary>
        /// One width per column, in header order; for example "name" gets 50 and "serverType" gets
        /// 10.
        /// </summary>
        public override List<int> ColumnWidths
        {
            get
            {
                return new List<int>
                {
                    50,
                    20,
                    15,
                    25,
                    25,
                    20,
                    10
                };
            }
        }

        public override void LoadData(Model.Parent parent)
        {
            SingleRequest request = new SingleRequest("database", "servers");
            // The BridgeType and BridgeMethod replace the SingleRequest's own Type and Method when
            // Request is built, so this goes out as "mongodb"/"FetchRows" with the single
            // parameter "databases.db".
            BridgeRequest bridgeRequest = new BridgeRequest()
            {
                RequestType = RequestType.Single,
                MethodParameters = new List<object>() { "databases.db" },
                BridgeType = "mongodb",
                BridgeMethod = "FetchRows",
                SingleRequest = request
            };

            // FetchRows is not GetDatabaseToken, so HandleResult shows the answer as the server
            // list.
            MakeDatabaseCall(bridgeRequest, HandleResult);
        }

        public override void AddRow()
        {
            Server server = new Server();
            // When DataObject is not a TableRow, no property is set and an empty Server is still
            // sent to InsertRow.
            if (DataObject is TableRow tableRow)
            {
                foreach (KeyValuePair<ColumnHeader, object> kp in tableRow.ColumnHeaderAndData)
                {
                    ColumnHeader columnHeader = kp.Key;
                    object data = kp.Value;

                    // i tracks the position in ColumnNames. For example, a header named "port"
                    // matches the third name, so SetProperty gets i = 2 and "port".
                    int i = 0;
                    foreach (string name in ColumnNames)
                    {
                        if (columnHeader.Name.EqualsIgnoreCase(name))
                        {
                            SetProperty(server, i, name, data);
                            // Stops at the first match so that i stays the matched index; a header
                            // that matches no name sets nothing.
                            break;
                        }
                        i++;
                    }
                }
            }
            SingleRequest request = new SingleRequest("database", "servers");
            BridgeRequest bridgeRequest = new BridgeRequest()
            {
                RequestType = RequestType.Single,
                MethodParameters = new List<object>() { MethodParameterWithServer(server) },
                BridgeType = "mongodb",
                BridgeMethod = "InsertRow",
                SingleRequest = request
            };
            // The InsertRow answer goes to HandleResult's list branch, which shows the servers.
            MakeDatabaseCall(bridgeRequest, HandleResult);
        }

        /// <summary>
        /// A server's database opens (GetDatabaseToken, as MySQL's): its collections show in a
        /// grid; anything other than a Server is ignored.
        /// </summary>
        public override void GetToken(object data)
        {
            if (data is Server server)
                MakeDatabaseCall(new BridgeRequest()
                {
                    RequestType = RequestType.Single,
                    MethodParameters = new List<object>() { MethodParameterWithServer(server) },
                    BridgeType = "mongodb",
                    BridgeMethod = "GetDatabaseToken",
                    SingleRequest = new SingleRequest("database", "servers")
                }, HandleResult);
        }

        /// <summary>
        /// A database's token opens its collections; the other answers list the servers.
        /// </summary>
        private void HandleResult(BridgeResponse bridgeResponse)
        {
            // Request rebuilds the Aura form on each read, and its Method is the BridgeMethod set
            // here. Only GetToken's call therefore opens a database; the FetchRows and InsertRow
            // answers go to ShowList.
            if (bridgeResponse.BridgeRequest.Request.Method == "GetDatabaseToken")
                OpenDatabase(bridgeResponse, new MongoDBBridgeDataController());
            else
                ShowList(bridgeResponse);
        }
    }
}
