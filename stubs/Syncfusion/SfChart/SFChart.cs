// Stand-in for Syncfusion.SfChart.iOS.SFChart: a chart view that holds its series and its
// delegate; nothing is drawn.
using System.Collections.Generic;
using UIKit;

namespace Syncfusion.SfChart.iOS
{
	public class SFChart : UIView
	{
		public List<SFSeries> Series { get; } = new List<SFSeries> ();

		public SFChartDelegate Delegate { get; set; }
	}
}
