// Stand-in for Syncfusion.SfChart.iOS.SFChartDelegate: what a chart tells about its user's touches.
using Foundation;

namespace Syncfusion.SfChart.iOS
{
	public class SFChartDelegate : NSObject
	{
	}
}
