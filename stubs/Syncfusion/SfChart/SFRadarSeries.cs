// Stand-in for Syncfusion.SfChart.iOS.SFRadarSeries: a series drawn on a radar's spokes.
namespace Syncfusion.SfChart.iOS
{
	public class SFRadarSeries : SFXyDataSeries
	{
	}
}
