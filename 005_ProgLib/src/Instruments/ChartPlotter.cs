using CoreAnimation;
using CoreGraphics;
using Syncfusion.SFChart;
using EvviVio.Model.Database;
using EvviVio.Model.Bridges;
using EvviVio.Model.Translation;
using EvviVio.Model.Expresion;
using EvviVio.Enumeration;
using EvviVio.Model.Chart;
using EvviVio.Domain.Utils;
using EvviVio.Messages;
using ProgLib.Controllers.Screen;

namespace ProgLib.Instruments
{
	public static class ChartPlotter
	{
		/// <summary>
		/// The table supplies the data and the chart is the target. This class declares no fields,
		/// so nothing is kept between calls.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void PlotChart(Table table, Chart chart, GridScreenController gridScreenController)
		{
		}
	}
}
