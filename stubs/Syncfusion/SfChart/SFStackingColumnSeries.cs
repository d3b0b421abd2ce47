// Stand-in for Syncfusion.SfChart.iOS.SFStackingColumnSeries: a series of columns stacked on the others.
namespace Syncfusion.SfChart.iOS
{
	public class SFStackingColumnSeries : SFXyDataSeries
	{
	}
}
