using System;
using Syncfusion.SfChart.iOS;

namespace ProgLib.Controllers.Screen
{
	/// <summary>
	/// The chart delegate of the chart screen, which it holds weakly, as the screen holds its
	/// chart.
	/// </summary>
	public class DidSelectChartDelegator : SFChartDelegate
	{
		private readonly WeakReference<PlotChartScreenController> plotChartScreenControllerWeakReference;

		public DidSelectChartDelegator(PlotChartScreenController plotChartScreenController)
		{
			plotChartScreenControllerWeakReference = new WeakReference<PlotChartScreenController>(plotChartScreenController);
		}

		/// <summary>
		/// Null once the screen has been collected.
		/// </summary>
		public PlotChartScreenController PlotChartScreenController
			=> plotChartScreenControllerWeakReference.TryGetTarget(out var screenController) ? screenController : null;
	}
}
