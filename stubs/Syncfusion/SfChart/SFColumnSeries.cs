// Stand-in for Syncfusion.SfChart.iOS.SFColumnSeries: a series of columns.
namespace Syncfusion.SfChart.iOS
{
	public class SFColumnSeries : SFXyDataSeries
	{
	}
}
