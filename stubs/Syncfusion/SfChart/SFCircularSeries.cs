// Stand-in for Syncfusion.SfChart.iOS.SFCircularSeries: a series drawn round a centre.
namespace Syncfusion.SfChart.iOS
{
	public class SFCircularSeries : SFSeries
	{
	}
}
