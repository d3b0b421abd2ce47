using System;
using System.Collections.Generic;
using System.Linq;
using ProgLib.Controls;
using FileInfo = EvviVio.Model.Gui.FileInfo;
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
		/// <summary>The detail screen this controller is on.</summary>
		public DetailScreenController DetailScreenController => ScreenController as DetailScreenController;

		/// <summary>The grid this controller is on, as a screen with a scroll view.</summary>
		public GridScreenController ControllerWithScrollView => ScreenController as GridScreenController;

		/// <summary>Whether the rows were changed (IsModified) and are to be saved (ShouldSave).</summary>
		public bool IsModified { get; set; }

		public bool ShouldSave { get; set; }

		/// <summary>The kind of entry the rows bound to the screen are, the entries and the active one (-1: none).</summary>
		public Type BinderType { get; set; }

		public DataBinder DataBinder { get; } = new DataBinder();

		public int ActiveRow { get; set; } = -1;

		/// <summary>A new entry of the binder's kind, with the template's values where there is one.</summary>
		public object CreateDataBinder(object template)
		{
			var entry = Activator.CreateInstance(BinderType);
			if (template != null)
				foreach (var property in BinderType.GetProperties().Where(p => p.CanRead && p.CanWrite))
					property.SetValue(entry, property.GetValue(template));
			return entry;
		}

		/// <summary>Sends each file to the bridge (SendToServer, its file's name); the handler gets each answer.</summary>
		public void SendToServer(List<FileInfo> files, Action<BridgeResponse> handler)
		{
			foreach (var file in files)
				MakeDatabaseCall(new BridgeRequest { RequestType = EvviVio.Model.Bridges.RequestType.Single, BridgeMethod = nameof(SendToServer), MethodParameters = new List<object> { file.File },
					SingleRequest = new EvviVio.Model.Bridges.SingleRequest { Id = "1" } }, handler);
		}

		/// <summary>
		/// Sends the request through the one request path (BridgeCaller.Execute); the screen is
		/// told when it starts and ends, and the handler gets the response.
		/// </summary>
		protected void MakeDatabaseCall(BridgeRequest bridgeRequest, Action<BridgeResponse> handler)
		{
			bridgeRequest.SetResponseHandler(ScreenController, handler);
			BridgeCaller.Execute(bridgeRequest);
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

	/// <summary>
	/// A data controller's Controller: the screen it is on. An extension, so that the plain name
	/// Controller in a data controller stays the work files' (ProgLib.Model.Controller).
	/// </summary>
	public static class DataControllerExtension
	{
		extension(BaseDataController dataController)
		{
			public BaseScreenController Controller => dataController.ScreenController;
		}
	}
}
