// Stand-in for Syncfusion.SfChart.iOS.SFAreaSeries: a series drawn as a filled area.
namespace Syncfusion.SfChart.iOS
{
	public class SFAreaSeries : SFXyDataSeries
	{
	}
}
