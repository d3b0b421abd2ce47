// Stand-in for Syncfusion.SfChart.iOS.SFXyDataSeries: a series of x and y values on two axes.
namespace Syncfusion.SfChart.iOS
{
	public class SFXyDataSeries : SFSeries
	{
	}
}
