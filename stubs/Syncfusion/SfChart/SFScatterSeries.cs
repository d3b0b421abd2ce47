// Stand-in for Syncfusion.SfChart.iOS.SFScatterSeries: a series of points.
namespace Syncfusion.SfChart.iOS
{
	public class SFScatterSeries : SFXyDataSeries
	{
	}
}
