using System.Collections.Generic;
using ProgLib.Controllers.Data;
using ProgLib.Controls;

namespace ProgLib.Controllers.Screen
{
	/// <summary>
	/// The grid as a screen with a scroll view (a data controller's ControllerWithScrollView):
	/// its rows, the text typed in it, what it is doing to its rows and the entry bound to it.
	/// </summary>
	public abstract partial class GridScreenController
	{
		public ProgLib.Controllers.View.GridView scrollView => GridView;

		public ControllerState ControllerState { get; set; }

		public ControllerState EditingControllerState() => ControllerState;

		public DataBinder dataBinder { get; } = new DataBinder();

		/// <summary>The text typed in the search bar.</summary>
		public string EditText => SearchBar?.Text ?? string.Empty;

		/// <summary>The data controller's rows, made on first use.</summary>
		public new List<object> Data => (List<object>)(DataController.Rows ??= new List<object>());

		/// <summary>The rows and the bound entries go.</summary>
		public void ClearDataSource()
		{
			DataController.Rows = new List<object>();
			dataBinder.DataCollection = null;
		}

		/// <summary>A row is added by the data controller.</summary>
		public void AddRow()
		{
			(DataController as TableDataController)?.AddRow();
		}
	}
}
