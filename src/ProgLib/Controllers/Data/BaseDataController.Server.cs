using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvviVio.Enumeration;
using EvviVio.Model.Bridges;
using EvviVio.Model.Gui;
using ProgLib.Controllers.Screen;
using ProgLib.Interfaces;
using ProgLib.Model;
using ProgLib.Instruments;
using EvviVio.Messages;

namespace ProgLib.Controllers.Data
{
	/// <summary>
	/// The data controller's calls to the server, the detail's fields of a row and what it keeps
	/// of the request it is in.
	/// </summary>
	public partial class BaseDataController
	{
		/// <summary>Where a table bridge request keeps its databases (BridgeRequest.RequestProperties).</summary>
		public string InMemoryPath { get; set; }

		/// <summary>
		/// Who sends a server kind's message (Delegate.Message, Delegate.Apply) and whose screen
		/// the response comes to: the screen.
		/// </summary>
		protected IBridgeCaller Delegate => ScreenController;

		protected BaseScreenController viewController => ScreenController;

		/// <summary>The screen's definition, where it is a bridge screen's (a server kind's).</summary>
		protected EvviVio.Model.Screens.BridgeScreenData ScreenData => ScreenController?.Screen as EvviVio.Model.Screens.BridgeScreenData;

		/// <summary>What the server is asked about: the screen's definition.</summary>
		public object DataInfo => ScreenController?.Screen;

		/// <summary>The parent a mail is about: its child's and its event's ids.</summary>
		public LoadedParent LoadedParent { get; set; }

		/// <summary>The detail's entry fields for the row LoadData(object) was given.</summary>
		public List<EntryField> DetailScreenDataItems { get; private set; }

		/// <summary>
		/// The detail's fields of a row: the form's fields where the screen defines its form, else
		/// each of the row's readable and writable properties of a plain kind (a bridge's row: each
		/// of its values by name); each with the row's value as text.
		/// </summary>
		public virtual void LoadData(object data, List<EntryField> form = null)
		{
			DetailScreenDataItems = new List<EntryField>();
			if (data is IDictionary<string, object> values)
			{
				foreach (var entry in values)
				{
					var field = form?.FirstOrDefault(f => f.ModelField == entry.Key) ?? new EntryField { Header = entry.Key, ModelField = entry.Key, Editable = true, EntryFieldType = EntryFieldType.Text };
					field.Value = entry.Value?.ToString();
					DetailScreenDataItems.Add(field);
				}
				return;
			}
			foreach (var property in data.GetType().GetProperties().Where(p => p.CanRead && p.CanWrite && (p.PropertyType.IsPrimitive || p.PropertyType == typeof(string))))
			{
				var field = form?.FirstOrDefault(f => f.ModelField == property.Name)
					?? new EntryField { Header = property.Name, ModelField = property.Name, Editable = true, EntryFieldType = property.PropertyType == typeof(bool) ? EntryFieldType.CheckBox : EntryFieldType.Text };
				var value = property.GetValue(data);
				field.Value = value is bool on ? (on ? "1" : "0") : value?.ToString();
				DetailScreenDataItems.Add(field);
			}
		}

		/// <summary>A new row of the kind the rows are.</summary>
		public virtual object NewData()
		{
			return Rows == null || Rows.Count == 0 ? null : Activator.CreateInstance(Rows[0].GetType());
		}

		/// <summary>
		/// Asks the bridge (the request's method is the request's name) and waits for the answer:
		/// a list answer holds its rows (each its values by name), an answer without rows is a
		/// plain answer, and one that failed has no data.
		/// </summary>
		ServerResponse ServerService(SearchRequest searchRequest)
		{
			return Answer(Ask(nameof(SearchRequest), new List<object> { searchRequest.SearchString, searchRequest.SearchType.ToString() }));
		}

		/// <summary>
		/// A request to the server through the bridge: the request's kind is the bridge method; the
		/// parameters are the database the screen's session names, then the request's values (but
		/// its header) in their order; answered as above.
		/// </summary>
		protected ServerResponse ServerService(object request, DataTimer timer = DataTimer.Normal, ResponseTypeEnum responseType = ResponseTypeEnum.List)
		{
			return lastAnswer = Answer(Ask(request.GetType().Name, request.GetType().GetProperties().Where(p => p.Name != nameof(SearchRequest.RequestHeader)).Select(p => p.GetValue(request)).Prepend(Database).ToList()));
		}

		ServerResponse Answer(SingleResponse single)
		{
			if (single == null || !single.Success)
				return new ServerResponse { Header = new ResponseHeader { ResponseCode = (byte)ResponseCode.NoData }, Message = single?.Message };
			if (single.Rows == null)
				return new ServerResponse { Header = new ResponseHeader { ResponseCode = (byte)ResponseCode.NoError } };
			return new ListResponse { Header = new ResponseHeader { ResponseCode = (byte)ResponseCode.NoError }, List = single.Rows.Select(row => row is Newtonsoft.Json.Linq.JObject values ? values.ToObject<Dictionary<string, object>>() : row).ToList() };
		}

		/// <summary>The folders of the server's work files, by kind; each is named as its kind.</summary>
		public Dictionary<Setting, SettingValue> Settings { get; } = Enum.GetValues<Setting>().ToDictionary(setting => setting, setting => new SettingValue { Value = setting.ToString() });

		/// <summary>
		/// A request that was not answered with rows is shown as an error, with the server's
		/// reason where it gave one.
		/// </summary>
		protected void ShowError(ListResponse response)
		{
			if (response == null && lastAnswer?.Header?.ResponseCode != (byte)ResponseCode.NoError)
				MessageHelper.ShowMessage(lastAnswer?.Message ?? Resources.error, true);
		}

		/// <summary>The server's last answer to this controller.</summary>
		ServerResponse lastAnswer;

		/// <summary>
		/// The charts of a list, from the database that the screen's session names; null when the
		/// bridge has none to give.
		/// </summary>
		protected ChartResponse ServerService(ChartRequest chartRequest)
		{
			var single = Ask(nameof(ChartRequest), new List<object> { Database, chartRequest.ListId });
			if (single == null || !single.Success)
				return null;
			return new ChartResponse { Header = new ResponseHeader { ResponseCode = (byte)ResponseCode.NoError }, Chart = single.Rows.Select(row => Newtonsoft.Json.Linq.JObject.FromObject(row).ToObject<EvviVio.Model.Database.Chart>()).ToList() };
		}

		/// <summary>
		/// The server runs the query of a list, in the database that the screen's session names; a
		/// failure comes back as an ErrorResponse with its message.
		/// </summary>
		protected ServerResponse ServerService(RemoteQuery remoteQuery)
		{
			var single = Ask(nameof(RemoteQuery), new List<object> { Database, remoteQuery.MC });
			if (single == null || !single.Success)
				return new ErrorResponse { Header = new ResponseHeader { ResponseCode = (byte)ResponseCode.NoData }, Message = single?.Message };
			return new ListResponse { Header = new ResponseHeader { ResponseCode = (byte)ResponseCode.NoError }, List = single.Rows };
		}

		string Database => ScreenController?.Session[BridgeSession.Key.DatabaseName.ToString()]?.ToString();

		/// <summary>
		/// Sends the method with its values to the bridge and waits for its single answer.
		/// </summary>
		SingleResponse Ask(string method, List<object> parameters)
		{
			var answer = new TaskCompletionSource<BridgeResponse>();
			MakeDatabaseCall(new BridgeRequest
			{
				RequestType = RequestType.Single,
				BridgeMethod = method,
				MethodParameters = parameters,
				SingleRequest = new SingleRequest { Id = "1" }
			}, answer.SetResult);
			return answer.Task.Result.SingleResponse;
		}

		/// <summary>
		/// A menu over the screen, an item a key; the chosen item's method gets the item's text.
		/// </summary>
		protected void OpenFlyoutMenu(Dictionary<string, object> items)
		{
			object Member(object item, string name) => item.GetType().GetProperty(name).GetValue(item);
			var menu = new ProgLib.Generic.VerticalMenuScreenController(items.Select(item => new PopupItem { Menu = item.Key, CallBack = _ =>
				((Action<object>)Member(item.Value, "method"))(Member(item.Value, "text")) }).ToList()) { ModalPresentationStyle = UIKit.UIModalPresentationStyle.Popover };
			ScreenController.PresentViewController(menu, true, null);
		}

		/// <summary>
		/// The purchase check of a report (its count, name and setting): refused while nothing is
		/// bought (CheckBuyOrSelect).
		/// </summary>
		protected bool PurchaseCheck(int count, string name, string setting)
		{
			return CheckBuyOrSelect();
		}

		/// <summary>
		/// The screen's grid is laid out again.
		/// </summary>
		public void SetLayout()
		{
			(ScreenController as ProgLib.Controllers.Screen.GridScreenController)?.ChangeRowView();
		}

		/// <summary>
		/// The controller lets go of its rows and its screen.
		/// </summary>
		public void Dispose()
		{
			Rows = null;
			ScreenController = null;
		}

		/// <summary>
		/// A command for the app: it goes to the bridge, whose answer decides. Nothing is bought or
		/// unlocked here.
		/// </summary>
		protected void SendMessage(object command)
		{
			MakeDatabaseCall(new BridgeRequest
			{
				RequestType = RequestType.Single,
				BridgeMethod = command.GetType().Name,
				MethodParameters = new List<object> { command.ToString() },
				SingleRequest = new SingleRequest { Id = "1" }
			}, null);
		}

		/// <summary>
		/// The purchase check before a row opens: while the set is not bought (the store never
		/// sells it) the tap is refused with the store's message, and this returns true.
		/// </summary>
		protected bool CheckBuyOrSelect()
		{
			if (UIController.IsPurchased(this))
				return false;
			MessageHelper.ShowMessage(Resources.pleaseTouchStoreButton);
			return true;
		}
	}
}
