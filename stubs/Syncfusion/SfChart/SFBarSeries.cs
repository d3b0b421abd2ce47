// Stand-in for Syncfusion.SfChart.iOS.SFBarSeries: a series of bars.
namespace Syncfusion.SfChart.iOS
{
	public class SFBarSeries : SFXyDataSeries
	{
	}
}
