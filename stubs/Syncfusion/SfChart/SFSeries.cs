// Stand-in for Syncfusion.SfChart.iOS.SFSeries: a chart's series, bound to the items of its source
// by the paths of its x and y values.
using Foundation;

namespace Syncfusion.SfChart.iOS
{
	public class SFSeries : NSObject
	{
		public object ItemsSource { get; set; }

		public string XBindingPath { get; set; }

		public string YBindingPath { get; set; }

		public string Label { get; set; }
	}
}
