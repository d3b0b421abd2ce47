/*
 * Loads the rows of a query result with a CommandRequest for the parent's event. The chart button
 * builds a "CHART" command only when the loaded parent's Parent is an R_Event and both children
 * are Theory objects, and sends it with a file name taken from the query folder setting.
 */
using System.Linq;
using EvviVio.Enumeration;
using ProgLib.Model;
using ProgLib.Controls;
using ProgLib.Extensions;

namespace ProgLib.Controllers.Data
{
	public class QueryResultDataController : TableDataController
	{
		public override void LoadData(ProgLib.Model.Parent parent)
		{
			ScreenController.ProgressHud.StatusText = "Loading data";
			// The answer is read as a ListResponse and its List becomes the rows.
			var data = ServerService(new CommandRequest { R_Event = parent.Event.Id }) as ListResponse;
			Rows = data.List.ToArray();
		}

		public override void SearchTouched(ToolbarButton button)
		{
			base.SearchTouched(button);
		}

		public override void ChartTouched()
		{
			if (!CheckBuyOrSelect())
			{
				var queryResult = LoadedParent.Parent as R_Event;
				var child0 = LoadedParent.Child as Theory;
				var child1 = LoadedParent.Event.IndependentEvent.Child as Theory;
				if (queryResult != null && child0 != null && child1 != null)
				{
					// When the loaded child's type is Theory, the x axis uses the independent
					// event's ChdId; otherwise it uses the event's own.
					var xId = (ItemTypeEnum)child0.Type == ItemTypeEnum.Theory ? LoadedParent.Event.IndependentEvent.ChdId : LoadedParent.Event.ChdId;
					const string chartFormat = "CHART {0} X: {1}, Y: {2}";
					// For example, query result 5, xId 9 and child 3 give "CHART 5 X: 9, Y: 3".
					var text = string.Format(chartFormat, queryResult.Id, xId, LoadedParent.Child.Id);

					var nameFile = Controller.Data.GetFileName(LoadedParent.Event.Id, Settings[Setting.WpQuery].Value);
					var data = ServerService(new ChartCommandRequest { R_Event = LoadedParent.Event.Id, Text = text, Name = nameFile }, DataTimer.Normal);
				}
				else
					return;
			}
		}
	}
}
