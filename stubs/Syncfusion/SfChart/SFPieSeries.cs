// Stand-in for Syncfusion.SfChart.iOS.SFPieSeries: a pie.
namespace Syncfusion.SfChart.iOS
{
	public class SFPieSeries : SFCircularSeries
	{
	}
}
