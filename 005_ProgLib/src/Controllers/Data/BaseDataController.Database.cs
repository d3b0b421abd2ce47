using System;
using ProgLib.Bridge;
using ProgLib.Controllers.Screen;
using ProgLib.Model;

namespace ProgLib.Controllers.Data
{
	/// <summary>
	/// The data controller's calls to a database through the bridge.
	/// </summary>
	public partial class BaseDataController
	{
		/// <summary>
		/// Sends the request through the one request path (BridgeCaller.Execute); the screen is
		/// told when it starts and ends, and the handler gets the response.
		/// </summary>
		protected void MakeDatabaseCall(BridgeRequest bridgeRequest, Action<BridgeResponse> handler)
		{
			bridgeRequest.SetResponseHandler(ScreenController, handler);
			BridgeCaller.Execute(bridgeRequest);
		}

		/// <summary>
		/// The tables grid's row at the index opens the table's rows in the detail screen, pushed
		/// over the grid, with the data controller given, whose parent is the table in the database
		/// of this controller's parent.
		/// </summary>
		protected void OpenTable(int index, TableDataController dataController, DetailScreenController detail)
		{
			var grid = (GridScreenController)ScreenController;
			var parent = ((TableDataController)this).SelectedParentItem;
			var table = grid.GridView.ItemAt<System.Collections.Generic.IDictionary<string, object>>(index)[Enumeration.Constants.Name].ToString();
			dataController.SelectedParentItem = new Parent { DisplayName = table, ParentName = parent.ParentName, Method = nameof(CommandType.Select), ParentParent = parent };
			detail.CallingScreenController = grid;
			detail.DataController = dataController;
			grid.PushScreen(detail);
		}

		/// <summary>The table screen this controller is on when a table is selected in it, else null.</summary>
		protected TableScreenController GetRowSelectedTable()
		{
			var screen = ScreenController as TableScreenController;
			return screen?.GridView.SelectedItem<object>() == null ? null : screen;
		}

		/// <summary>
		/// Pushes the screen registered under the key, for the table selected here (none on an
		/// add); its parent names the button's type and this controller.
		/// </summary>
		protected void ShowAddEditScreen(string key, string type)
		{
			var screen = (BaseScreenController)ScreenController.LoadScreen(key);
			screen.Parent = new Parent { Data = GetRowSelectedTable()?.GridView.SelectedItem<object>(), DataController = this, DisplayName = type, ParentParent = ScreenController.Parent };
			ScreenController.NavigationController.PushViewController(screen, true);
		}
	}
}
