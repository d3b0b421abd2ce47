/*
 * Lists SQL Server servers in a grid and opens a database once the bridge issues a token. Headers,
 * property names and widths are three parallel six-entry lists matched by position; for example,
 * Port maps to Server.Port at _60px. LoadData unhides the main view and asks for active or all
 * servers according to the grid's reload setting. AddRow pushes the server add/edit screen.
 * GetToken sends the given request, stores the token in ProgSession, then opens that request's
 * database with new SQL Server bridge data controller and screen data.
 */
using System.Collections.Generic;
using ProgLib.Controllers.Data;
using ProgLib.Extensions;
using ProgLib.Model;
using EvviVio.Enumeration;
using ProgLib.Instruments;
using ProgLib.Controls;
using ProgLib.Controllers.Screen;


namespace ProgLib.SqlServer
{
    public class SqlServerDataController : ServerDataController
    {
        public override List<string> ColumnHeaders =>
        new List<string>(){
                          Label.Server,Label.Port,
                          Label.SecurityType,Label.User,
                          Label.Password,Label.Status };
			
        public override List<string> ColumnNames =>
		new List<string>(){
            nameof(Server.Server),nameof(Server.Port),
            nameof(Server.ConnectionMode),nameof(Server.User),
            nameof(Server.Password),nameof(Server.DatabaseCount),
		};
			
        public override List<int> ColumnWidths =>
        new List<int>(){
                        TableColumnWidth._150px,TableColumnWidth._60px,
                        TableColumnWidth._120px,TableColumnWidth._90px,
                        TableColumnWidth._90px,TableColumnWidth._120px,
        };

        public override void LoadData(Parent parent)
        {
            GridScreenController gridVC = (GridScreenController)viewController;
            gridVC.ViewController.MainView.Hidden = false;

            // When GridReload equals Properties.Active, only active servers load; any other value
            // loads all servers.
            Delegate.Message.Command = gridVC.GridReload.Equals(Properties.Active) ?
                                       Command.LoadActive : Command.LoadServers;

            Delegate.Apply(bridgeResponse =>
            {
                // Reply errors are intercepted before the page loader fills the grid.
                BridgeUtils.InterceptErrorMessage(bridgeResponse);
                TablePageLoader(bridgeResponse);
            },
                           viewController);
        }

        public override void AddRow()
        {
            GridScreenController gridVC = (GridScreenController)viewController;

            BridgeUtils.PushScreenController<SqlServerAddEditServerScreenController>(gridVC.ViewController);
        }

        public override void GetToken(object data)
        {
            // data must be a RequestMessage; it becomes the whole outgoing message.
            Delegate.Message = (RequestMessage)data;

            Delegate.Apply(
                bridgeResponse =>
                {
                    // The token is stored before OpenDatabase, so the opened database's requests
                    // carry it.
                    ProgSession.AccessToken = bridgeResponse.Data[nameof(AccessToken.Token)].ToString();
                    OpenDatabase(((RequestMessage)data).Database, new SqlServerBridgeDataController(), new SqlServerBridgeScreenData());
                },
                viewController);
        }
    }
}
