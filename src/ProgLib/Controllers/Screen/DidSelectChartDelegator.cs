using Syncfusion.SfChart.iOS;

namespace ProgLib.Controllers.Screen
{
	/// <summary>
	/// The chart delegate of the chart screen; the screen takes no action on a selection in its
	/// chart.
	/// </summary>
	public class DidSelectChartDelegator : SFChartDelegate
	{
		public DidSelectChartDelegator(PlotChartScreenController plotChartScreenController)
		{
		}
	}
}
