using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvviVio.Model.Bridges;
using EvviVio.Model.Database;
using ProgLib.Bridge;
using ProgLib.Instruments;
using ProgLib.Model;
using ProgLib.Controllers.Screen;
using ProgLib.Session;
using ProgLib.Helpers;

namespace ProgLib.Controllers.Data
{
	public class ServerDataController : TableDataController
	{
        public override void TapOnDisclosure(int index)
        {
            if (CheckBuyOrSelect())
                return;
            
            GetToken(Rows[index]);
        }

		public virtual void GetToken(object data)
		{
			const string stat = @"Set USETAB=0
Set DSID ='{0} %RND(NP){1}'
Do ^STATCHAR(0,"""",1)

Get IFLAG
Run ^%OREDIT('STATNO',.IFLAG,"""",15,20)

Set GLO0 =""""
Set GLO1 =""""

Do PAUSE^%GO
Do ^SCRPAW Goto 940";

			// Non-Chart rows leave xy null, which string.Format writes as an empty string.
			var xy = (data as Chart)?.XChgId;
			var text = string.Format(stat,1051,xy);
			// Theory rows use the parent child's TableId in place of 1051, so TableId 16 with
			// XChgId 7 gives "Set DSID ='16 %RND(NP)7'".
			if(data is Theory)
				text = string.Format(stat, LoadedParent.Child.TableId, (data as Theory).XChgId);

			SendMessage(new RunStatCommand(text));
		}

        public override void ColorsTouched()
        {
            base.ColorsTouched();
        }

        public override void PreferencesTouched()
        {
            base.PreferencesTouched();
        }

        public ServerDataController()
        {
        }

		/// <summary>
		/// Logs in: the bridge gives a token for the stored bridge's user and password, which every
		/// request then carries; a refusal throws with the bridge's message.
		/// </summary>
		public async Task<string> GetTokenAsync()
		{
			var answer = new TaskCompletionSource<BridgeResponse>();
			BridgeCaller.Execute(new BridgeRequest
			{
				RequestType = RequestType.Single,
				BridgeMethod = "GetToken",
				MethodParameters = new List<object> { currentCredential.User, currentCredential.Password },
				SingleRequest = new SingleRequest { Id = "1" },
				BridgeResponseHandler = answer.SetResult
			});
			var single = (await answer.Task).SingleResponse;
			if (single?.Success != true)
				throw new System.InvalidOperationException(single?.Message);
			return BridgeCaller.Token = Newtonsoft.Json.Linq.JObject.FromObject(single.Rows[0])["Token"].ToString();
		}

		#region The server's list

		/// <summary>The grid that shows the list; the list goes to it (SetDatabaseList).</summary>
		public GridScreenController TableScreenController => GridScreenController;

		public GridScreenController Channel => GridScreenController;

		/// <summary>The bridge the list comes from; with none stored, one with no address.</summary>
		protected EvviVio.Model.Database.Bridge currentCredential => MetaSingleton.Instance.CurrentCredential ?? new EvviVio.Model.Database.Bridge();

		/// <summary>Where the app's images are.</summary>
		protected string DataPath => Foundation.NSBundle.MainBundle.ResourcePath + "/";

		public string ImagePath { get; set; }

		/// <summary>The selected server of a server kind's list; its members name the list's columns.</summary>
		public ServerItem Server => GridScreenController.GridView.SelectedItem<object>() is object row ? Newtonsoft.Json.Linq.JObject.FromObject(row).ToObject<ServerItem>() : null;

		/// <summary>Orders the rows by the value of the named column.</summary>
		public void SortColumn(string column)
		{
			Rows = Collection.Cast<object>().OrderBy(row => ValueOf(row, column)?.ToString()).ToList();
		}

		/// <summary>The value of the named column in the grid's selected row.</summary>
		public string GetValueOfSelectedItem(string column)
		{
			return ValueOf(GridScreenController.GridView.SelectedItem<object>(), column)?.ToString();
		}

		/// <summary>Sends the command for the given parent, through MessageBridge.</summary>
		public Task<MessageBridge.Reply> BridgeMessageAsync(GridScreenController screenController, TableDataController dataController, BridgePackageObject command, Parent parent)
		{
			return new MessageBridge().ProcessMessageAsync(new List<BridgePackageObject> { command }, new BridgeRequest(command.BridgeName) { Parent = parent, Delegate = screenController });
		}

		/// <summary>
		/// Shows what the command brought back: its rows in a new grid, pushed over this one, with
		/// the given data controller, for the request's parent (the database), titled with it.
		/// </summary>
		public void ProcessFinalResponse(GridScreenController screenController, TableDataController dataController, BridgeResponse response)
		{
			if (response?.Single?.Success != true)
				return;
			var parent = dataController.SelectedParentItem ?? response.BridgeRequest.Parent;
			parent.Method = response.BridgeRequest.Request.Method;
			dataController.SetResponse(response, parent, CommandType.Access);
			// A database with no tables shows the code's no-data message and opens nothing.
			if (dataController.Rows.Count == 0)
			{
				PlatformClient.Instance.ShowAlert(BrideDex.MacrosLib.Utilities.UILocalize("Table.NoDataFound"), UIKit.UIAlertControllerStyle.ActionSheet);
				return;
			}
			screenController.BeginInvokeOnMainThread(() => screenController.NavigationController.PushViewController(new MainGridScreenController { Screen = TablesScreen ?? screenController.Screen, ActionSet = TablesActions, DataController = dataController, Parent = parent, Title = parent.DisplayName }, true));
		}

		/// <summary>The screen data of the grid a database's tables open in, where the kind has its own.</summary>
		protected virtual EvviVio.Model.Screens.ScreenData TablesScreen => null;

		/// <summary>What the menu of the grid a database's tables open in may do.</summary>
		protected virtual EvviVio.Model.Gui.ActionSet TablesActions => new EvviVio.Model.Gui.ActionSet();

		/// <summary>
		/// The database is open (its token in): its tables show in a grid, over this one, with
		/// the kind's bridge data controller and screen data.
		/// </summary>
		protected void OpenDatabase(string database, TableDataController dataController, EvviVio.Model.Screens.BridgeScreenData screenData)
		{
			ProgSession.DatabaseName = database;
			screenData.Properties.ConnectionString = database;
			dataController.Rows = new List<object>();
			GridScreenController.BeginInvokeOnMainThread(() =>
			{
				GridScreenController.NavigationController.PushViewController(new MainGridScreenController { Screen = screenData, DataController = dataController }, true);
				dataController.RequestScreen(null);
			});
		}

		#endregion

		#region A server's connection

		/// <summary>The server's fields in the order of the server list's columns (ColumnNames).</summary>
		static readonly string[] ServerFields = { nameof(EvviVio.Model.Database.Server.Name), nameof(EvviVio.Model.Database.Server.ServerName), nameof(EvviVio.Model.Database.Server.Port), nameof(EvviVio.Model.Database.Server.UserName), nameof(EvviVio.Model.Database.Server.Password), nameof(EvviVio.Model.Database.Server.Database), nameof(EvviVio.Model.Database.Server.Type) };

		/// <summary>The server's field at the index (Server's own where it hides its base's).</summary>
		static System.Reflection.PropertyInfo Field(int index) => typeof(Server).GetProperties().First(p => p.Name == ServerFields[index]);

		/// <summary>The row typed for the list (AddRow), a TableRow of its columns.</summary>
		public object DataObject { get; set; }

		/// <summary>Sets the server's field of the column at the index (its value as the field's kind).</summary>
		protected void SetProperty(Server server, int index, string name, object data)
		{
			var property = Field(index);
			property.SetValue(server, data == null ? null : System.Convert.ChangeType(data, property.PropertyType));
		}

		/// <summary>The server as the bridge takes it: its fields under the list's column names, in JSON.</summary>
		protected string MethodParameterWithServer(Server server)
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(ColumnNames.Select((name, i) => (name, i)).ToDictionary(c => c.name, c => Field(c.i).GetValue(server)));
		}

		/// <summary>A server row's value of a list's column is its field of that column.</summary>
		public override object ValueOf(object row, string name) =>
			row is Server server && ColumnNames.IndexOf(name) is var index and >= 0 ? Field(index).GetValue(server) : base.ValueOf(row, name);

		/// <summary>
		/// Shows what the bridge answered: its error, else its rows in the grid (SetDatabaseList),
		/// each the Server of its columns, as GetToken takes a tapped row.
		/// </summary>
		protected void ShowList(BridgeResponse response)
		{
			if (response.Discriminator == BridgeResponseDiscriminator.Error)
			{
				PlatformClient.Instance.ShowAlert(response.Data.ToString());
				return;
			}
			Rows = (response.SingleResponse.Rows ?? new List<object>()).Select(BDictionary.From).Select(row =>
			{
				var server = new Server();
				for (int i = 0; i < ColumnNames.Count; i++)
					if (((IDictionary<string, object>)row).TryGetValue(ColumnNames[i], out var value))
						SetProperty(server, i, ColumnNames[i], value);
				return (object)server;
			}).ToList();
			Channel.SetDatabaseList(this);
		}

		/// <summary>
		/// The database of the server the request sent opened: its error is shown, else its tables
		/// go to a new grid with the given bridge data controller, the database its parent
		/// (ProcessFinalResponse), or to the tables grid given, titled with the database.
		/// </summary>
		protected void OpenDatabase(BridgeResponse response, TableDataController dataController, GridScreenController tables = null)
		{
			var database = Newtonsoft.Json.Linq.JObject.Parse(response.BridgeRequest.Parameters.Last().ToString())[ColumnNames[5]]?.ToString();
			if (response.Discriminator == BridgeResponseDiscriminator.Error)
				PlatformClient.Instance.ShowAlert(response.Data.ToString());
			else
			{
				dataController.SelectedParentItem = new Parent { DisplayName = database, ParentName = database, Method = response.BridgeRequest.Request.Method };
				if (tables == null)
				{
					ProcessFinalResponse(TableScreenController, dataController, response);
					return;
				}
				dataController.SetResponse(response, dataController.SelectedParentItem, CommandType.Access);
				tables.DataController = dataController;
				tables.Parent = dataController.SelectedParentItem;
				tables.BeginInvokeOnMainThread(() =>
				{
					tables.Title = database;
					TableScreenController.NavigationController.PushViewController(tables, true);
				});
			}
		}

		/// <summary>The request is done: the screen's progress indicator goes.</summary>
		protected void Close()
		{
			ProgressHelper.Close();
		}

		#endregion
	}
}
