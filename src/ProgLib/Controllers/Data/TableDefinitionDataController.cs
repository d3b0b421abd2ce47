using System.Collections.Generic;
using System.Linq;
using ProgLib.Bridge;
using ProgLib.Controllers.Screen;
using ProgLib.Enumeration;
using ProgLib.Generic;
using ProgLib.Model;

namespace ProgLib.Controllers.Data
{
	/// <summary>
	/// The definition of a new table in the parent's database: its name (the designer's Table) and
	/// its columns, a row each with its Name and Type. Save creates it through the bridge and
	/// closes the designer's popup; a failure shows the bridge's error.
	/// </summary>
	public class TableDefinitionDataController : TableDataController
	{
		public string NewTableName => ((TableDesignScreenController)ScreenController).Table.Text;

		public override List<string> ColumnHeaders => new List<string> { Constants.Name, Constants.Type };

		public override List<string> ColumnNames => new List<string> { Constants.Name, Constants.Type };

		public override List<int> ColumnWidths => new List<int> { 20, 10 };

		/// <summary>The definition starts with no columns.</summary>
		public void PerformLayout()
		{
			Rows = new List<object>();
		}

		/// <summary>A new column: its Name and Type, empty, for its detail.</summary>
		public override object NewData()
		{
			return new Dictionary<string, object> { [Constants.Name] = null, [Constants.Type] = null };
		}

		public override void SaveTouched()
		{
			var columns = Rows.Cast<IDictionary<string, object>>().SelectMany(column => new[] { column[Constants.Name], column[Constants.Type] });
			BridgeAsync(nameof(CommandType.Create), new object[] { SelectedParentItem?.ParentName, NewTableName }.Concat(columns).ToArray())
				.ContinueOnAnyThread(t =>
				{
					CheckExceptionTask(t);
					if (t.IsFaulted) return;
					ScreenController.BeginInvokeOnMainThread(() => (ScreenController.NavigationController?.ParentViewController as PopupScreenController)?.DismissPopover());
				});
		}
	}
}
