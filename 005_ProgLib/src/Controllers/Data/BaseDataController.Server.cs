using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvviVio.Enumeration;
using EvviVio.Model.Bridges;
using EvviVio.Model.Gui;
using ProgLib.Bridge;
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
		/// each of the row's readable and writable properties of a plain kind; each with the row's
		/// value as text.
		/// </summary>
		public virtual void LoadData(object data, List<EntryField> form = null)
		{
			DetailScreenDataItems = new List<EntryField>();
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
		/// a list answer holds its rows, an answer without rows is a plain answer, and one that
		/// failed has no data.
		/// </summary>
		ServerResponse ServerService(SearchRequest searchRequest)
		{
			var answer = new TaskCompletionSource<BridgeResponse>();
			BridgeCaller.Execute(new BridgeRequest
			{
				RequestType = RequestType.Single,
				BridgeMethod = nameof(SearchRequest),
				MethodParameters = new List<object> { searchRequest.SearchString, searchRequest.SearchType.ToString() },
				SingleRequest = new SingleRequest { Id = "1" },
				Delegate = ScreenController,
				BridgeResponseHandler = answer.SetResult
			});
			var single = answer.Task.Result.SingleResponse;
			if (single == null || !single.Success)
				return new ServerResponse { Header = new ResponseHeader { ResponseCode = ResponseCode.NoData } };
			if (single.Rows == null)
				return new ServerResponse { Header = new ResponseHeader { ResponseCode = ResponseCode.NoError } };
			return new ListResponse { Header = new ResponseHeader { ResponseCode = ResponseCode.NoError }, List = single.Rows };
		}

		/// <summary>
		/// A command for the app: it goes to the bridge, whose answer decides. Nothing is bought or
		/// unlocked here.
		/// </summary>
		protected void SendMessage(object command)
		{
			BridgeCaller.Execute(new BridgeRequest
			{
				RequestType = RequestType.Single,
				BridgeMethod = command.GetType().Name,
				MethodParameters = new List<object> { command.ToString() },
				SingleRequest = new SingleRequest { Id = "1" },
				Delegate = ScreenController
			});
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
