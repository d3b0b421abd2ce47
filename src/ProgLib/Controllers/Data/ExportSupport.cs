using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ProgLib.Bridge;
using ProgLib.Instruments;
using ProgLib.Model;

namespace ProgLib.Controllers.Data
{
	/// <summary>
	/// Where the answers to a set's queries go: the grid in front takes their rows.
	/// </summary>
	public static class MediatorInterfaceController
	{
		public static Action<BridgeResponse> LoadQueryResponse => ResponseHandler;

		/// <summary>A failed answer's message is the status; the rows of one that came are the grid's.</summary>
		public static void ResponseHandler(BridgeResponse response)
		{
			var single = response?.SingleResponse;
			if (single == null || !single.Success)
			{
				UIController.StatusMessage = single?.Message ?? response?.Exception?.Message;
				return;
			}
			if (UIController.GridScreen?.DataController != null)
				UIController.GridScreen.DataController.Rows = single.Rows;
		}
	}

	/// <summary>
	/// A set's answer, taken from the rows the grid already holds or asked of the bridge.
	/// </summary>
	public class BridgeResponseController
	{
		public Action<BridgeResponse> NextResponseHandler { get; set; }

		/// <summary>Whether the grid in front already shows the set the request is for.</summary>
		public Task<bool> FindAndShowLocalTableResponse(BridgeRequest worker)
		{
			var grid = UIController.GridScreen;
			return Task.FromResult(grid != null && worker.Parent != null && ReferenceEquals(grid.Parent, worker.Parent) && grid.DataController?.Rows != null);
		}

		/// <summary>Asks the bridge; its answer goes to NextResponseHandler.</summary>
		public void SendTableRequestForResponse(BridgeRequest worker)
		{
			worker.BridgeResponseHandler = NextResponseHandler;
			BridgeCaller.Execute(worker);
		}
	}

	/// <summary>
	/// The export form the server posts back to: its parameters and its address.
	/// </summary>
	public static class ExportFormController
	{
		public static Dictionary<string, object> ParameterDictionary { get; set; } = new Dictionary<string, object>();
		public static string ActionUrl { get; set; }
	}
}
