// Stand-in for Syncfusion.SfChart.iOS.SFLineSeries: a series drawn as a line.
namespace Syncfusion.SfChart.iOS
{
	public class SFLineSeries : SFXyDataSeries
	{
	}
}
