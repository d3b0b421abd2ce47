// Stand-in for Syncfusion.SfChart.iOS.SFDoughnutSeries: a doughnut.
namespace Syncfusion.SfChart.iOS
{
	public class SFDoughnutSeries : SFCircularSeries
	{
	}
}
