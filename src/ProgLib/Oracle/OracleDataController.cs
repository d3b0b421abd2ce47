/*
 * Lists Oracle servers in a grid and opens a database once the bridge issues a token. Column
 * headers, property names and widths are three parallel six-entry lists matched by position; for
 * example, the Status header shows DatabaseCount at the _120px width. LoadData unhides the main
 * view and asks for either active or all servers. GetToken sends the given request, stores the
 * returned token in ProgSession, then opens that request's database with a new Oracle bridge data
 * controller and screen data.
 */
using System.Collections.Generic;
using ProgLib.Controllers.Data;
using ProgLib.Model;
using ProgLib.Extensions;
using ProgLib.Controls;
using ProgLib.Instruments;
using ProgLib.Controllers.Screen;
using EvviVio.Enumeration;


namespace ProgLib.Oracle
{
	public class OracleDataController : ServerDataController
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

			// When the grid's GridReload equals Properties.Active, only active servers are loaded;
			// any other value loads all servers.
			Delegate.Message.Command = gridVC.GridReload.Equals(Properties.Active) ?
									   Command.LoadActive : Command.LoadServers;

			// Reply errors are intercepted before the page loader fills the grid.
			Delegate.Apply(bridgeResponse =>
						   {
							   BridgeUtils.InterceptErrorMessage(bridgeResponse);
							   TablePageLoader(bridgeResponse);
						   },
						   viewController);
		}

		public override void AddRow()
		{
			GridScreenController gridVC = (GridScreenController)viewController;
			BridgeUtils.PushScreenController<OracleAddEditServerScreenController>(gridVC.ViewController);
		}

		public override void GetToken(object data)
		{
			// data must be a RequestMessage; it replaces the delegate's message as a whole.
			Delegate.Message = (RequestMessage)data;

			Delegate.Apply(bridgeResponse => 
						   {
							   // The token must be stored before the database opens, as the next
							   // screen's requests follow it.
							   ProgSession.AccessToken = bridgeResponse.Data[nameof(AccessToken.Token)].ToString();
							   OpenDatabase(((RequestMessage)data).Database, new OracleBridgeDataController(), new OracleBridgeScreenData());
						   },
                           viewController);
		}
	}
}
