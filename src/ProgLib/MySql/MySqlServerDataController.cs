/*
 * Lists the MySQL bridge's servers, adds servers and opens a server's database. Each call builds a
 * single request against "database"/"servers" with BridgeType "mysql" and a different
 * BridgeMethod, and sends it with MakeDatabaseCall. HandleResult routes every answer by that
 * method. A GetDatabaseToken answer opens a table screen with add and edit enabled, whose data
 * controller is a MySqlBridgeDataController; any other answer refreshes the server list. GetToken
 * also takes values from the grid's selected server and closes this controller once the answer is
 * handled.
 */
using System.Collections.Generic;
using ProgLib.Controllers.Data;
using ProgLib.Enumeration;
using ProgLib.Extensions;
using EvviVio.Model.Database;
using ProgLib.Model;
using EvviVio.Model.Bridges;
using EvviVio.Model.Screens;
using EvviVio.Enumeration;
using ProgLib.Controllers.Screen;
using EvviVio.Model.Table;

namespace ProgLib.MySql
{
    public class MySqlServerDataController : ServerDataController
    {
        /// <summary>
        /// Seven headers, lined up by index with ColumnNames and ColumnWidths.
        /// </summary>
        public override List<string> ColumnHeaders
        {
            get
            {
                return new List<string>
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
            // AddRow matches header names against these by EqualsIgnoreCase and uses the index of
            // the match.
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
        /// One width per column, in header order.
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
        /// <summary>The server of the grid's selected row (an empty one when none is).</summary>
        protected new Server Server => GridScreenController.GridView.SelectedItem<Server>() ?? new Server();

        public override void LoadData(Model.Parent parent)
        {
            SingleRequest request = new SingleRequest("database", "servers");
            // Sent as "mysql"/"FetchRows" with the single parameter "databases.db"; the answer is
            // shown as the server list.
            BridgeRequest bridgeRequest = new BridgeRequest()
            {
                RequestType = RequestType.Single,
                MethodParameters = new List<object>() { "databases.db" },
                BridgeType = "mysql",
                BridgeMethod = "FetchRows",
                SingleRequest = request
            };

            MakeDatabaseCall(bridgeRequest, HandleResult);
        }

        public override void AddRow()
        {
            Server server = new Server();
            // Without a TableRow in DataObject, an empty Server is sent to InsertRow.
            if (DataObject is TableRow tableRow)
            {
                foreach (KeyValuePair<ColumnHeader, object> kp in tableRow.ColumnHeaderAndData)
                {
                    ColumnHeader columnHeader = kp.Key;
                    object data = kp.Value;

                    // For example, a header named "database" matches the sixth name, so
                    // SetProperty gets i = 5; break keeps that index.
                    int i = 0;
                    foreach (string name in ColumnNames)
                    {
                        if (columnHeader.Name.EqualsIgnoreCase(name))
                        {
                            SetProperty(server, i, name, data);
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
                BridgeType = "mysql",
                BridgeMethod = "InsertRow",
                SingleRequest = request
            };
            // The InsertRow answer reaches HandleResult's list branch.
            MakeDatabaseCall(bridgeRequest, HandleResult);
        }
        public override void GetToken(object data)
        {
            if (data is Server serverData)
            {
                // Server is read twice here, and each read queries the grid's selection again;
                // with nothing selected, each read returns a different new empty Server.
                Server server = Server;
                string authKey = Server.AuthKey;
                // When the names match, Copy runs and the AuthKey read before is then put back on
                // server. Whatever Copy does to that property is therefore undone. When the names
                // differ, server is sent as the grid gave it.
                if (serverData.Name.EqualsIgnoreCase(server.Name))
                {
                    serverData.Copy(server);
                    server.AuthKey = authKey;
                }
                SingleRequest request = new SingleRequest("database", "servers");
                BridgeRequest bridgeRequest = new BridgeRequest()
                {
                    RequestType = RequestType.Single,
                    MethodParameters = new List<object>() {MethodParameterWithServer(server) },
                    BridgeType = "mysql",
                    BridgeMethod = "GetDatabaseToken",
                    SingleRequest = request
                };
                // HandleResult runs before Close, so the database opens, or the list refreshes,
                // before this controller closes.
                MakeDatabaseCall(bridgeRequest, bridgeResponse => { 
                    HandleResult(bridgeResponse);
                    Close();
                });
            }
        }
        /// <summary>
        /// A database's token opens its tables in a table screen, whose AddRow and EditRow open the table
        /// designer; the other answers list the servers.
        /// </summary>
        private void HandleResult(BridgeResponse bridgeResponse)
        {
            // The new table screen gets rows, refresh, add-edit-delete and query buttons and is
            // both addable and editable.
            if (bridgeResponse.BridgeRequest.Request.Method == "GetDatabaseToken")
                OpenDatabase(bridgeResponse, new MySqlBridgeDataController(), new TableScreenController { Screen = new TableScreenData
                {
                    ButtonsType = new[] { ButtonType.Rows, ButtonType.Refresh, ButtonType.AddEditDelete, ButtonType.Query },
                    Addable = true,
                    Editable = true
                } });
            else
                ShowList(bridgeResponse);
        }
    }
}
