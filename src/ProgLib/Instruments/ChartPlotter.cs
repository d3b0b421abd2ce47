using System.Linq;
using EvviVio.Model.Database;
using EvviVio.Model.Bridges;
using EvviVio.Model.Chart;
using ProgLib.Controllers.Screen;

namespace ProgLib.Instruments
{
	public static class ChartPlotter
	{
		/// <summary>
		/// The table supplies the data and the chart is the target. This class declares no fields,
		/// so nothing is kept between calls. Each row is a point: the values of the columns that
		/// the chart names for its X axis and its series; the chart's screen is pushed over the grid.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void PlotChart(Table table, Chart chart, GridScreenController gridScreenController)
		{
			object Value(Row row, string column) => row.Columns.FirstOrDefault(c => c.Column == table.Columns.FirstOrDefault(t => t.Name == column)?.Order)?.Value;
			var data = table.Rows.Select(row => new ChartData(Value(row, chart.XAxis), Value(row, chart.Series1), Value(row, chart.Series2), Value(row, chart.Series3))).ToList();
			gridScreenController.NavigationController.PushViewController(new PlotChartScreenController(chart, data, table.Columns), true);
		}
	}
}
